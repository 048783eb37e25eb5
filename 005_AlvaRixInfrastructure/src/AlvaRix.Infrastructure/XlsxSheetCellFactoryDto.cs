/*
 * Pairs the current and default submenu items for one setting.
 */
namespace AlvaRix.Infrastructure
{
    internal class XlsxSheetCellFactoryDto
    {
        public SubMenuValueItem CurrentValueItem { get; private set; }
        public SubMenuValueItem DefaultValueItem { get; private set; }

        /// <summary>
        /// PortName, MainID and Name come only from the current item, so sorting and grouping
        /// ignore the default item.
        /// </summary>
        public string PortName { get { return CurrentValueItem.PortName; } }
        public string MainID { get { return CurrentValueItem.MainID; } }
        public string Name  { get { return CurrentValueItem.Name; } }



        public XlsxSheetCellFactoryDto(SubMenuValueItem currentValueItem, SubMenuValueItem defaultValueItem)
        {
            CurrentValueItem = currentValueItem;

            DefaultValueItem = defaultValueItem;
        }
    }


    
}
