// The app's Settings2 (graph colours and widths, DefaultCellValue, InactiveValue, Unresponsive, ...) is the one 003 holds.
global using Settings2 = CommonLayer.Database.ResultExport.Settings2;
