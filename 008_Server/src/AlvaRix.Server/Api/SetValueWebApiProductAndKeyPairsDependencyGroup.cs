/*
 * Gathers four factories (converter, initializer and linker group factories plus an option service
 * factory) into one object, so they can be passed together as a single argument; the constructor
 * fills every property.
 */
using AlvaRix.Domain;

namespace AlvaRix.Server
{
    internal class SetValueWebApiProductAndKeyPairsDependencyGroup
    {
        #region 프로퍼티

        public IDKJSONConverterGroupFactory ConverterGroupFactory { get; private set; }
        public IDKJSONInitializerGroupFactory InitializerGroupFactory { get; private set; }
        public IDKJSONLinkerGroupFactory LinkerGroupFactory { get; private set; }
        public OptionServiceFactory OptionServiceFactory { get; private set; }

        #endregion


        #region 생성자

        /// <summary>
        /// Each argument is stored exactly as given, with no null check, so a null factory is kept
        /// as null; the private setters keep all four references fixed after construction.
        /// </summary>
        public SetValueWebApiProductAndKeyPairsDependencyGroup(IDKJSONConverterGroupFactory converterGroupFactory,
            IDKJSONInitializerGroupFactory initializerGroupFactory, IDKJSONLinkerGroupFactory linkerGroupFactory, OptionServiceFactory optionServiceFactory)
        {
            ConverterGroupFactory = converterGroupFactory;
            InitializerGroupFactory = initializerGroupFactory;
            LinkerGroupFactory = linkerGroupFactory;
            OptionServiceFactory = optionServiceFactory;
        }

        #endregion
    }
}
