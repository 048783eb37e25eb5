/*
 * Turns one DTO into a cell whose Value is the current item's value and whose DefaultValue is the
 * default item's value.
 */
using BRIVIRIO.Xlsx;

namespace AlvaRix.Infrastructure
{
    internal static class XlsxSheetCellFactory
    {
        internal static XlsxSheetCell Create(XlsxSheetCellFactoryDto dto)
        {

            var cell = new XlsxSheetCell()
            {
                Value = dto.CurrentValueItem.Value,
                DefaultValue = dto.DefaultValueItem.Value
            };

            return cell;
        }
    }
}
