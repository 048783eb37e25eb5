/*
 * Groups the menu initializers of one product under string keys and picks the one to run when a
 * property update calls for a reset. Two static factories build the same seven initializers
 * (OutputImage, InputImage, InputTiming, InputPictureAdjustment, OutputPictureAdjustment, Normal,
 * All) and differ only in the OutputImage list. Normal and All take their lists from the
 * initializer group's URLs and reset all ports. MenuInitializerKey maps an initialization property
 * to one of those keys, using the first command ID for system initialization, or to an empty
 * string when no reset applies.
 */
namespace AlvaRix.Domain
{
    /// <summary>
    /// Holds the list as given; keys are not checked for uniqueness, and lookups use the first
    /// initializer whose key matches.
    /// </summary>
    public class MenuInitializerGroup
    {
        private List<MenuInitializer> MenuInitializers { get; set; }

        /// <summary>
        /// The list is stored by reference, so later changes to it by the caller change the group's
        /// lookups.
        /// </summary>
        public MenuInitializerGroup(List<MenuInitializer> menuInitializers)
        {
            this.MenuInitializers = menuInitializers;
        }


        /// <summary>
        /// キーに対応する公開メニューの初期化をします
        /// </summary>
        /// <param name="key"></param>
        /// <param name="port"></param>
        public void InitMenu(string key, string port)
        {
            // Throws InvalidOperationException from First when no initializer has this key, so
            // callers with an unchecked key should test Contains first. Every non-empty key from
            // MenuInitializerKey.GetKey is among the seven that both factories register.
            var menuInitializer = this.GetMenuInitializer(key);

            // For initializers built with IsOnlyPatternInitAllPorts set (Normal and All from the
            // factories), the port argument is ignored and every port is reset.
            if (menuInitializer.IsOnlyPatternInitAllPorts)
            {
                menuInitializer.InitMenuAllPorts();
                return;
            }

            menuInitializer.InitMenu(port);
        }


        /// <summary>
        /// キーがあるかどうか
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Contains(string key)
        {
            // Key comparison uses string equality, so it is ordinal and case-sensitive.
            return this.MenuInitializers.Any(s => s.Key == key);
        }


        /// <summary>
        /// キーに対応したメニューイニシャライザを返す
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private MenuInitializer GetMenuInitializer(string key)
        {
            // First, unlike FirstOrDefault, never returns null here; a missing key surfaces as an
            // exception.
            return this.MenuInitializers.First(s => s.Key == key);
        }
    }


    /// <summary>
    /// Builds the general-model group. Each call creates new initializers that share the same
    /// initializer group, product ID and dispatcher.
    /// </summary>
    public static class MenuInitializerGroupFactory
    {
        public static MenuInitializerGroup Create(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            // Order in this list only matters for duplicate keys, of which there are none here, so
            // each key maps to exactly one initializer.
            return new MenuInitializerGroup(new List<MenuInitializer> { CreateOutputImage(initializers, productID, dispatcher),
                CreateInputImage(initializers, productID, dispatcher),
                CreateInputTiming(initializers, productID, dispatcher),
                CreateInputPictureAdjustment(initializers, productID, dispatcher),
                CreateOutputPictureAdjustment(initializers, productID, dispatcher),
                CreateNormalInitialize(initializers, productID, dispatcher),
                CreateAllInitialize(initializers, productID, dispatcher) });
        }

        /// <summary>
        /// This OutputImage list includes image_crop, which the ICP_V4 variant does not list; that
        /// variant lists the two window image properties instead.
        /// </summary>
        private static MenuInitializer CreateOutputImage(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            var propertyNames = new List<string>();
            propertyNames.Add("property/outputimage/image_position.json");
            propertyNames.Add("property/outputimage/image_size.json");
            propertyNames.Add("property/outputimage/image_crop.json");
            propertyNames.Add("property/outputimage/output_image_disp.json");
            return new MenuInitializer("OutputImage", initializers, propertyNames, productID, dispatcher);
        }

        /// <summary>
        /// Input-image reset covers aspect ratio, overscan, position, size and crop, for the port
        /// passed to InitMenu.
        /// </summary>
        private static MenuInitializer CreateInputImage(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            var propertyNames = new List<string>();
            propertyNames.Add("property/inputimage/aspect_ratio.json");
            propertyNames.Add("property/inputimage/overscan.json");
            propertyNames.Add("property/inputimage/image_position.json");
            propertyNames.Add("property/inputimage/image_size.json");
            propertyNames.Add("property/inputimage/image_crop.json");
            return new MenuInitializer("InputImage", initializers, propertyNames, productID, dispatcher);
        }

        /// <summary>
        /// Input-timing reset covers the start_position and active properties.
        /// </summary>
        private static MenuInitializer CreateInputTiming(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            var propertyNames = new List<string>();
            propertyNames.Add("property/inputtiming/start_position.json");
            propertyNames.Add("property/inputtiming/active.json");
            return new MenuInitializer("InputTiming", initializers, propertyNames, productID, dispatcher);
        }

        private static MenuInitializer CreateInputPictureAdjustment(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            var propertyNames = new List<string>();
            propertyNames.Add("property/pictureadjustment/input_sharpness.json");
            propertyNames.Add("property/pictureadjustment/input_brightness.json");
            propertyNames.Add("property/pictureadjustment/input_contrast.json");
            propertyNames.Add("property/pictureadjustment/input_brightness.json");
            propertyNames.Add("property/pictureadjustment/input_hue.json");
            propertyNames.Add("property/pictureadjustment/input_saturation.json");
            return new MenuInitializer("InputPictureAdjustment", initializers, propertyNames, productID, dispatcher);
        }

        /// <summary>
        /// Output picture adjustment resets the three output properties listed, per port.
        /// </summary>
        private static MenuInitializer CreateOutputPictureAdjustment(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            var propertyNames = new List<string>();
            propertyNames.Add("property/pictureadjustment/output_brightness.json");
            propertyNames.Add("property/pictureadjustment/output_contrast.json");
            propertyNames.Add("property/pictureadjustment/output_ganmma.json");
            return new MenuInitializer("OutputPictureAdjustment", initializers, propertyNames, productID, dispatcher);
        }

        private static MenuInitializer CreateNormalInitialize(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            // The property list comes from the URLs of the initializer group itself, minus any URL
            // containing "property/lansettings". As a result, lansettings properties are not reset
            // by a normal initialization.
            var propertyNames = initializers.Select(s => s.URL).Where(s => !s.Contains("property/lansettings")).ToList();
            // The final true makes MenuInitializerGroup call InitMenuAllPorts, so every port is
            // reset rather than only the reported one.
            return new MenuInitializer("Normal", initializers, propertyNames, productID, dispatcher, true);
        }

        private static MenuInitializer CreateAllInitialize(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            // All takes every URL of the initializer group, including the lansettings ones that
            // Normal excludes.
            var propertyNames = initializers.Select(s => s.URL).ToList();
            return new MenuInitializer("All", initializers, propertyNames, productID, dispatcher, true);
        }
    }


    /// <summary>
    /// This is the variant used by ProductModelUnitGroupService. It registers the same seven keys,
    /// and only its OutputImage list differs from MenuInitializerGroupFactory.
    /// </summary>
    public static class ICP_V4MenuInitializerGroupFactory
    {
        public static MenuInitializerGroup Create(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            return new MenuInitializerGroup(new List<MenuInitializer> { CreateOutputImage(initializers, productID, dispatcher),
                CreateInputImage(initializers, productID, dispatcher),
                CreateInputTiming(initializers, productID, dispatcher),
                CreateInputPictureAdjustment(initializers, productID, dispatcher),
                CreateOutputPictureAdjustment(initializers, productID, dispatcher),
                CreateNormalInitialize(initializers, productID, dispatcher),
                CreateAllInitialize(initializers, productID, dispatcher)});
        }

        /// <summary>
        /// OutputImage here lists position, size and display plus window_image_position and
        /// window_image_size, but not image_crop.
        /// </summary>
        private static MenuInitializer CreateOutputImage(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            var propertyNames = new List<string>();
            propertyNames.Add("property/outputimage/image_position.json");
            propertyNames.Add("property/outputimage/image_size.json");
            propertyNames.Add("property/outputimage/output_image_disp.json");
            propertyNames.Add("property/outputimage/window_image_position.json");
            propertyNames.Add("property/outputimage/window_image_size.json");
            return new MenuInitializer("OutputImage", initializers, propertyNames, productID, dispatcher);
        }

        /// <summary>
        /// Identical to the input-image list of MenuInitializerGroupFactory.
        /// </summary>
        private static MenuInitializer CreateInputImage(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            var propertyNames = new List<string>();
            propertyNames.Add("property/inputimage/aspect_ratio.json");
            propertyNames.Add("property/inputimage/overscan.json");
            propertyNames.Add("property/inputimage/image_position.json");
            propertyNames.Add("property/inputimage/image_size.json");
            propertyNames.Add("property/inputimage/image_crop.json");
            return new MenuInitializer("InputImage", initializers, propertyNames, productID, dispatcher);
        }

        /// <summary>
        /// Identical to the general factory's input-timing list.
        /// </summary>
        private static MenuInitializer CreateInputTiming(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            var propertyNames = new List<string>();
            propertyNames.Add("property/inputtiming/start_position.json");
            propertyNames.Add("property/inputtiming/active.json");
            return new MenuInitializer("InputTiming", initializers, propertyNames, productID, dispatcher);
        }

        private static MenuInitializer CreateInputPictureAdjustment(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            var propertyNames = new List<string>();
            propertyNames.Add("property/pictureadjustment/input_sharpness.json");
            propertyNames.Add("property/pictureadjustment/input_brightness.json");
            propertyNames.Add("property/pictureadjustment/input_contrast.json");
            propertyNames.Add("property/pictureadjustment/input_brightness.json");
            propertyNames.Add("property/pictureadjustment/input_hue.json");
            propertyNames.Add("property/pictureadjustment/input_saturation.json");
            return new MenuInitializer("InputPictureAdjustment", initializers, propertyNames, productID, dispatcher);
        }

        /// <summary>
        /// Identical to the general factory's output picture adjustment list.
        /// </summary>
        private static MenuInitializer CreateOutputPictureAdjustment(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            var propertyNames = new List<string>();
            propertyNames.Add("property/pictureadjustment/output_brightness.json");
            propertyNames.Add("property/pictureadjustment/output_contrast.json");
            propertyNames.Add("property/pictureadjustment/output_ganmma.json");
            return new MenuInitializer("OutputPictureAdjustment", initializers, propertyNames, productID, dispatcher);
        }

        private static MenuInitializer CreateNormalInitialize(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            // Same filter as the general factory: every initializer URL except those containing
            // "property/lansettings", reset across all ports.
            var propertyNames = initializers.Select(s => s.URL).Where(s => !s.Contains("property/lansettings")).ToList();
            return new MenuInitializer("Normal", initializers, propertyNames, productID, dispatcher, true);
        }

        private static MenuInitializer CreateAllInitialize(IDKJSONInitializerGroup initializers, string productID, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            // Every initializer URL, reset across all ports.
            var propertyNames = initializers.Select(s => s.URL).ToList();
            return new MenuInitializer("All", initializers, propertyNames, productID, dispatcher, true);
        }
    }

    /// <summary>
    /// Translates an updated property into the key of the menu initializer that should reset the
    /// menu; ProductModelUnitService passes that key to MenuInitializerGroup.InitMenu.
    /// </summary>
    internal static class MenuInitializerKey
    {
        /// <summary>
        /// Checks run top to bottom and the first match wins; names must match exactly. Two
        /// image_initialization.json paths exist, under outputimage and inputimage, so the folder
        /// part decides the key.
        /// </summary>
        public static string GetKey(string propertName, BRIVIRIOPropertyAPIData propertyAPIData)
        {
            if (propertName == "property/outputimage/image_initialization.json")
            {
                return "OutputImage";
            }

            if (propertName == "property/inputtiming/input_timing_init.json")
            {
                return "InputTiming";
            }

            if (propertName == "property/inputimage/image_initialization.json")
            {
                return "InputImage";
            }

            if (propertName == "property/pictureadjustment/input_setting_init.json")
            {
                return "InputPictureAdjustment";
            }

            if (propertName == "property/pictureadjustment/output_setting_init.json")
            {
                return "OutputPictureAdjustment";
            }

            // The shared initialization property splits on the first command ID:
            // NORMAL_INITIALIZATION gives Normal and ALL_INITIALIZATION gives All, and any other
            // command ID falls through to the empty result. Example:
            // "property/systemsettings/initialization.json" with Command_id[0]
            // "ALL_INITIALIZATION" fails this check and returns "All" below.
            if ((propertName == "property/systemsettings/initialization.json") & propertyAPIData.Command_id[0] == "NORMAL_INITIALIZATION")
            {
                return "Normal";
            }

            if ((propertName == "property/systemsettings/initialization.json") & propertyAPIData.Command_id[0] == "ALL_INITIALIZATION")
            {
                return "All";
            }

            // An empty string means no reset; ProductModelUnitService checks it with IsNullOrEmpty
            // before calling InitMenu.
            return string.Empty;
        }
    }
}
