using AlvaRix.Domain;

namespace AlvaRix.Application
{
    /// <summary>
    /// Handles a SetValue of the properties whose name matches the pattern it is registered under.
    /// </summary>
    public interface ISetValueWebApiActionHandler
    {
        void Handle(string id, string propertyName, BRIVIRIOPropertyAPIData propertyData);
    }
}
