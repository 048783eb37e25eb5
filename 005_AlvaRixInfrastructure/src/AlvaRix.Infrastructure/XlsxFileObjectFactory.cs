/*
 * Builds a spreadsheet object from submenu value items. Items sharing a Name are paired into one
 * current/default DTO, and the DTOs are split into one sheet per MainID. Within each sheet, every
 * name is registered as a set of cells carrying current and default values. LINQ GroupBy keeps the
 * order in which keys first appear, so sheet and row order follow the input list.
 */
using BRIVIRIO.Xlsx;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Infrastructure
{
    internal static class XlsxFileObjectFactory
    {
        internal static XlsxFileObject Create(List<SubMenuValueItem> deviceValueItems)
        {
            var xlsxFileObject = new XlsxFileObject();

            var dtos = GetDeviceDtos(deviceValueItems);

            AddSheets(xlsxFileObject, dtos);

            return xlsxFileObject;
        }

        static void AddSheets(XlsxFileObject xlsxFileObject, List<XlsxSheetCellFactoryDto> list)
        {
            var groups = list.GroupBy(s => s.MainID);

            foreach (var dto in groups)
            {
                var sheet = GetSheet(dto);

                xlsxFileObject.Add(sheet);
            }

        }


        static XlsxSheet GetSheet(IEnumerable<XlsxSheetCellFactoryDto> sheetDto)
        {

            // 名称
            var mainId = sheetDto.FirstOrDefault().MainID;

            var sheet = new XlsxSheet(mainId);

            // Because GetDeviceDtos already made exactly one DTO per Name, each group here holds a
            // single DTO.
            var groups = sheetDto.GroupBy(s => s.Name);


            var xlsxTableSet = new XlsxTableSet();

            foreach (var item in groups)
            {
                var connectionPortItems =
                    item.OrderBy(s => s.PortName).
                    ToList();

                var cells = new List<XlsxSheetCell>();

                foreach (var connectionPortItem in connectionPortItems)
                {
                    var cellSet = XlsxSheetCellFactory.Create(connectionPortItem);

                    cells.Add(cellSet);
                }

                xlsxTableSet.Register(connectionPortItems.FirstOrDefault().Name, cells);
            }

            var table = xlsxTableSet.ToXlsxSheet();

            // 先頭の列を"名称"の列で埋める
            sheet.AddRight(table, 0, 1);

            return sheet;

        }


        static List<XlsxSheetCellFactoryDto> GetDeviceDtos(List<SubMenuValueItem> deviceValueItems)
        {
            var dtos = new List<XlsxSheetCellFactoryDto>();

            var groups = deviceValueItems.GroupBy(s => s.Name);

            foreach (var group in groups)
            {
                var conectionPortListPair = group.ToArray();

                {
                    // Each name group must hold at least two items: the first is taken as the
                    // current value and the second as the default. A group of one throws
                    // IndexOutOfRangeException, and items beyond the second are ignored.
                    var dto = new XlsxSheetCellFactoryDto(
                                conectionPortListPair[0],
                                conectionPortListPair[1]);

                    dtos.Add(dto);
                }
            }

            return dtos;
        }
    }
}
