// Stand-in for the DevExpress controls, written from this program's callers: summary types and the filter
// criteria that GLueHelper builds; a criteria's ToString() is a DataView RowFilter that the grid views apply.
using System;
using System.Globalization;
using System.Linq;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.Data.Filtering
{
    public enum GroupOperatorType { And, Or }

    public abstract class CriteriaOperator
    {
        /// <summary>
        /// ToString here gives DataView RowFilter text for the grid views. The DevExpress operators
        /// give criteria-language text instead, so the two kinds of string are not interchangeable.
        /// </summary>
        public abstract override string ToString();
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override string ToString() => "[" + PropertyName.Replace("\\", "\\\\").Replace("]", "\\]") + "]";
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString()
        {
            switch (Value)
            {
                case null: case DBNull _: return "NULL";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case bool b: return b ? "true" : "false";
                case DateTime d: return "#" + d.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return "'" + Value.ToString().Replace("'", "''") + "'";
            }
        }
        // A LIKE pattern: a leading and a trailing '%' stay wildcards, everything between is matched literally.
        internal string ToLikePattern()
        {
            string s = Convert.ToString(Value, CultureInfo.InvariantCulture) ?? "";
            bool lead = s.StartsWith("%"), trail = s.Length > (lead ? 1 : 0) && s.EndsWith("%");
            string mid = s.Substring(lead ? 1 : 0, s.Length - (lead ? 1 : 0) - (trail ? 1 : 0));
            mid = string.Concat(mid.Select(c => "*%[]".IndexOf(c) >= 0 ? "[" + c + "]" : c == '\'' ? "''" : c.ToString()));
            return "'" + (lead ? "%" : "") + mid + (trail || (lead && mid == "") ? "%" : "") + "'";
        }
    }

    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(string name, params CriteriaOperator[] operands) { Name = name; Operands = operands; }
        public string Name { get; }
        public CriteriaOperator[] Operands { get; }
        public override string ToString()
        {
            if (string.Equals(Name, "Like", StringComparison.OrdinalIgnoreCase) && Operands.Length == 2 && Operands[1] is OperandValue v)
                return "ISNULL(CONVERT(" + Operands[0] + ", 'System.String'), '') LIKE " + v.ToLikePattern();
            return Name + "(" + string.Join(", ", Operands.Select(o => o.ToString())) + ")";
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands = operands; }
        public GroupOperatorType OperatorType { get; }
        public CriteriaOperator[] Operands { get; }
        public override string ToString() =>
            string.Join(OperatorType == GroupOperatorType.Or ? " OR " : " AND ", Operands.Where(o => o != null).Select(o => "(" + o + ")"));
    }
}
