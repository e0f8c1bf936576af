/*
 * Stands in for the data classes of the Google Sheets API v4 client, which no package registry
 * serves: the JSON bodies the GUI sends and reads, each property under its wire name.
 */
using System.Collections.Generic;
using Google.Apis.Requests;
using Newtonsoft.Json;

namespace Google.Apis.Sheets.v4.Data
{
    public abstract class SheetsData : IDirectResponseSchema
    {
        [JsonIgnore]
        public virtual string ETag { get; set; }
    }

    public class Spreadsheet : SheetsData
    {
        [JsonProperty("sheets")] public virtual IList<Sheet> Sheets { get; set; }
    }

    public class Sheet : SheetsData
    {
        [JsonProperty("properties")] public virtual SheetProperties Properties { get; set; }
    }

    public class SheetProperties : SheetsData
    {
        [JsonProperty("sheetId")] public virtual int? SheetId { get; set; }
    }

    /// <summary>
    /// The client's ValueRange also has range and majorDimension. Reading a reply here keeps only
    /// values.
    /// </summary>
    public class ValueRange : SheetsData
    {
        [JsonProperty("values")] public virtual IList<IList<object>> Values { get; set; }
    }

    public class BatchUpdateSpreadsheetRequest : SheetsData
    {
        [JsonProperty("requests")] public virtual IList<Request> Requests { get; set; }
    }

    /// <summary>
    /// This class is empty in the stub, so the replies and spreadsheetId that the service returns
    /// from a batch update are dropped. The client's class carries them.
    /// </summary>
    public class BatchUpdateSpreadsheetResponse : SheetsData
    {
    }

    /// <summary>
    /// Only two of the client's many request kinds can be sent through this class.
    /// </summary>
    public class Request : SheetsData
    {
        [JsonProperty("updateCells")] public virtual UpdateCellsRequest UpdateCells { get; set; }
        [JsonProperty("updateDimensionProperties")] public virtual UpdateDimensionPropertiesRequest UpdateDimensionProperties { get; set; }
    }

    public class UpdateCellsRequest : SheetsData
    {
        [JsonProperty("start")] public virtual GridCoordinate Start { get; set; }
        [JsonProperty("rows")] public virtual IList<RowData> Rows { get; set; }
        [JsonProperty("fields")] public virtual object Fields { get; set; }
    }

    public class GridCoordinate : SheetsData
    {
        [JsonProperty("sheetId")] public virtual int? SheetId { get; set; }
        [JsonProperty("rowIndex")] public virtual int? RowIndex { get; set; }
        [JsonProperty("columnIndex")] public virtual int? ColumnIndex { get; set; }
    }

    public class RowData : SheetsData
    {
        [JsonProperty("values")] public virtual IList<CellData> Values { get; set; }
    }

    public class CellData : SheetsData
    {
        [JsonProperty("userEnteredValue")] public virtual ExtendedValue UserEnteredValue { get; set; }
        [JsonProperty("userEnteredFormat")] public virtual CellFormat UserEnteredFormat { get; set; }
    }

    public class ExtendedValue : SheetsData
    {
        [JsonProperty("stringValue")] public virtual string StringValue { get; set; }
        [JsonProperty("numberValue")] public virtual double? NumberValue { get; set; }
        [JsonProperty("boolValue")] public virtual bool? BoolValue { get; set; }
    }

    public class CellFormat : SheetsData
    {
        [JsonProperty("textFormat")] public virtual TextFormat TextFormat { get; set; }
        [JsonProperty("horizontalAlignment")] public virtual string HorizontalAlignment { get; set; }
        [JsonProperty("verticalAlignment")] public virtual string VerticalAlignment { get; set; }
        [JsonProperty("wrapStrategy")] public virtual string WrapStrategy { get; set; }
        [JsonProperty("backgroundColor")] public virtual Color BackgroundColor { get; set; }
    }

    public class TextFormat : SheetsData
    {
        [JsonProperty("bold")] public virtual bool? Bold { get; set; }
        [JsonProperty("foregroundColor")] public virtual Color ForegroundColor { get; set; }
    }

    /// <summary>
    /// The client's Color also has alpha, which is neither sent nor read here.
    /// </summary>
    public class Color : SheetsData
    {
        [JsonProperty("red")] public virtual float? Red { get; set; }
        [JsonProperty("green")] public virtual float? Green { get; set; }
        [JsonProperty("blue")] public virtual float? Blue { get; set; }
    }

    public class DimensionRange : SheetsData
    {
        [JsonProperty("sheetId")] public virtual int? SheetId { get; set; }
        [JsonProperty("dimension")] public virtual string Dimension { get; set; }
        [JsonProperty("startIndex")] public virtual int? StartIndex { get; set; }
        [JsonProperty("endIndex")] public virtual int? EndIndex { get; set; }
    }

    public class DimensionProperties : SheetsData
    {
        [JsonProperty("pixelSize")] public virtual int? PixelSize { get; set; }
    }

    public class UpdateDimensionPropertiesRequest : SheetsData
    {
        [JsonProperty("range")] public virtual DimensionRange Range { get; set; }
        [JsonProperty("properties")] public virtual DimensionProperties Properties { get; set; }
        [JsonProperty("fields")] public virtual object Fields { get; set; }
    }
}
