/*
 * Prepares the server's shared state at startup and returns it: a default destination directory,
 * one WebAppObject, its hand-off to two API controllers, the saved server port and the dummy
 * bitmap body. The steps run in a fixed order because every step after CreateWebAppObject reads
 * the static WebAppObject.
 */
using AlvaRix.Application;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using Microsoft.AspNetCore.Builder;

namespace AlvaRix.Server;
internal static class ApplicationInitializer
{
    /// <summary>
    /// Set by CreateWebAppObject and read by every later step, so it stays null until that step has
    /// run.
    /// </summary>
    private static WebAppObject WebAppObject { get; set; }
    private static Mutex Mutex { get; set; }

    public static WebAppObject Initialize(int port)
    {
        IfNeededSetDestinationDirectory();
        CreateWebAppObject();
        RegisterWebAppObjectToWebAPIController();
        SetServerPort(port);
        IfNeededWriteAndShowVersionEventCollectedInfoFile();
        InitDummyBitmap();
        return WebAppObject;
    }
    private static void IfNeededSetDestinationDirectory()
    {
        // The pattern `is not { }` is a null test, so any directory already saved is kept and only
        // a null one is replaced by the program folder and persisted.
        if (Properties.Settings.Default.DestinationDirectory is not { })
        {
            Properties.Settings.Default.DestinationDirectory = ProgramFolder.ApplicationDirectory;
            Properties.Settings.Default.Save();
        }
    }
    private static void CreateWebAppObject()
    {
        var creator = new WebAppObjectCreator();
        WebAppObject = creator.Create();
    }
    private static void RegisterWebAppObjectToWebAPIController()
    {
        URLEncodedAPIController.SetWebAppObject(WebAppObject);
        APIPayload2Controller.SetWebAppObject(WebAppObject);
    }
    private static void SetServerPort(int port)
    {
        // The given port overwrites the stored one on every run and is saved at once, so the
        // settings file holds the port this process was started with.
        var repository = WebAppObject.UserSettingsRepository;
        repository.GetUserSettings().LocalhostServerPort = port;
        repository.Save();
    }
    private static bool TryRegisterPort(string applicationName, int port)
    {
        var result = false;
        var nameAndPort = string.Join(",", applicationName, port);
        Mutex = new Mutex(initiallyOwned: true, nameAndPort, out result);
        if (!result)
        {
            Mutex.Close();
            port = port + 1;
            return TryRegisterPort(applicationName, port);
        }
        return true;
    }

    private static void IfNeededWriteAndShowVersionEventCollectedInfoFile()
    {
        var file = new VersionEventCollectedInfoFile();
    }
    private static void InitDummyBitmap()
    {
        AlvaRix.Domain.DummyBitmapRequest.InitDummyBody(new DummyBitmapBodyReader());
    }
}
