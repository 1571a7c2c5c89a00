// Stand-in for FastReport's data layer (FastReport.Data), written from this program's callers:
// a registered table as a data source, and a master-detail relation between two of them.
using System.Data;

namespace FastReport.Data
{
    public class DataSourceBase : Base
    {
        internal DataTable Table;
    }

    public class Relation : Base
    {
        public string[] ParentColumns { get; set; }
        public DataSourceBase ParentDataSource { get; set; }
        public string[] ChildColumns { get; set; }
        public DataSourceBase ChildDataSource { get; set; }
    }
}
