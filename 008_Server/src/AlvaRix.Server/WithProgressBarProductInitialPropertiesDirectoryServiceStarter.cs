/*
 * Runs a synchronous read of a model's initial properties from the device while a separate
 * progress window is shown, and closes that window afterwards.
 */
using AlvaRix.Infrastructure;
using System.Windows.Forms;

namespace AlvaRix.Server
{
    class WithProgressBarProductInitialPropertiesDirectoryServiceStarter 
    {
        private const string Title = "Multi Switcher Configurator <- Device";

        private const string Caption = "Reading initial property...";

        private ProductInitialPropertiesDirectoryService ProductInitialPropertiesDirectoryService { get; set; }

        public WithProgressBarProductInitialPropertiesDirectoryServiceStarter(ProductInitialPropertiesDirectoryService productInitialPropertiesDirectoryService)
        {
            ProductInitialPropertiesDirectoryService = productInitialPropertiesDirectoryService;
        }

        public void StartReadfromDevice(string model)
        {
            // The returned id identifies the progress window, and the client below uses its string
            // form to reach it.
            var id = ProgressBarFormProcessRunner.Run(Title, Caption);
            var progressForm = new ProgressBarFormProcessClient(id.ToString());

            // Runs on the calling thread, so the window stays up for the whole read; CloseForm is
            // reached only if this returns normally.
            ProductInitialPropertiesDirectoryService.SaveFromDevice(model);
            progressForm.CloseForm();
            
        }
    }
}
