/*
 * Builds objects from comma-separated text lines by reflection, matching each cell to a field by
 * its position.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

public class ParseData
{
    //从startRow起的count行各建一个type对象：按逗号分列，依声明顺序填入m_开头的数字和字符串字段（基类字段在前）
    public static object[] ParseObjects(Type type, string[] lines, int startRow, int count)
    {
        List<FieldInfo> columns = new List<FieldInfo>();
        // Each base class's fields are inserted ahead of those already collected. For Derived {
        // m_b } over Base { m_a }, the columns become [m_a, m_b].
        for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
            int at = 0;
            foreach (FieldInfo field in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
                if (field.Name.StartsWith("m_") && (field.FieldType.IsPrimitive || field.FieldType == typeof(string))) {
                    columns.Insert(at++, field);
                }
            }
        }

        object[] objs = new object[count];
        // lines must hold at least startRow + count entries, or the indexing throws.
        for (int i = 0; i < count; ++i) {
            string[] cells = lines[startRow + i].Split(',');
            object obj = Activator.CreateInstance(type);
            // Extra cells or extra fields are skipped. A cell that does not convert, such as an
            // empty cell for an int field, throws. The invariant culture makes "1.5" parse the
            // same on every machine.
            for (int j = 0; j < columns.Count && j < cells.Length; ++j) {
                columns[j].SetValue(obj, Convert.ChangeType(cells[j], columns[j].FieldType, CultureInfo.InvariantCulture));
            }
            objs[i] = obj;
        }
        return objs;
    }
}
