/*
 * Splits CSV text into rows of cell strings in a single pass, tracking whether it is inside
 * quotes; the caller gets rows with no further type conversion.
 */
using System.Collections.Generic;
using System.Text;

public class CSVReader
{
    //解析CSV文本：逗号分列，双引号包住的列可含逗号、换行和成对的双引号
    public static List<List<string>> parseCSV(string text)
    {
        List<List<string>> rows = new List<List<string>>();
        List<string> row = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool inQuotes = false;
        for (int i = 0; i < text.Length; i++) {
            char ch = text[i];
            if (inQuotes) {
                if (ch == '"') {
                    if (i + 1 < text.Length && text[i + 1] == '"') {
                        // Inside quotes, "" stands for one quote character and the second quote is
                        // skipped.
                        cell.Append('"');
                        i++;
                    } else {
                        inQuotes = false;
                    }
                } else {
                    cell.Append(ch);
                }
            } else if (ch == '"') {
                // A quote opens quoting anywhere in a cell; the quote characters themselves are
                // not kept, so a,"b,c" gives ["a", "b,c"].
                inQuotes = true;
            } else if (ch == ',') {
                row.Add(cell.ToString());
                cell.Length = 0;
            } else if (ch == '\n' || ch == '\r') {
                if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n') {
                    // A \r\n pair ends one row, not two.
                    i++;
                }
                row.Add(cell.ToString());
                cell.Length = 0;
                AddRow(rows, row);
                row = new List<string>();
            } else {
                cell.Append(ch);
            }
        }
        // The last row is kept even when the text has no final line break; empty text yields no
        // rows.
        row.Add(cell.ToString());
        AddRow(rows, row);
        return rows;
    }

    static void AddRow(List<List<string>> rows, List<string> row)
    {
        // 空行不算一行
        if (row.Count > 1 || row[0].Length > 0) {
            // A row of separators such as "," has two empty cells and is kept.
            rows.Add(row);
        }
    }
}
