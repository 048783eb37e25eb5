using AlvaRix.Domain;

namespace AlvaRix.Server
{
    /// <summary>
    /// A GetValue of properties that are not the device's settings: Validate tells whether it answers the property.
    /// </summary>
    interface IGetValueWebApiRequestPattern
    {
        bool Validate(string propertyName, Device device);

        /// <summary>
        /// Called only after Validate returned true for the same property and device.
        /// </summary>
        string Result(string propertyName, Device device);
    }
}
