// Stand-in for the DevExpress controls, written from this program's callers: the grid control. Its main view fills
// it; with a DataSet relation, the detail view below shows the detail rows of the expanded master rows.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.DataAccess.Excel;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        readonly GridControl owner;
        internal ViewRepositoryCollection(GridControl owner) { this.owner = owner; }
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
        protected override void InsertItem(int index, BaseView item)
        {
            if (Contains(item)) return;
            base.InsertItem(index, item);
            item.GridControl = owner;
        }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); }
    }

    public class GridLevelTree
    {
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridControl : Control, ISupportInitialize
    {
        readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Panel2Collapsed = true };
        BaseView mainView;
        object dataSource;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            Controls.Add(split);
            Size = new System.Drawing.Size(400, 200);
        }
        public ViewRepositoryCollection ViewCollection { get; }
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        public object MenuManager { get; set; }
        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value != null && !ViewCollection.Contains(value)) ViewCollection.Insert(0, value);
                Bind();
            }
        }
        public object DataSource
        {
            get => dataSource;
            set
            {
                if (dataSource is ExcelDataSource old) old.Filled -= Rebind;
                dataSource = value;
                if (value is ExcelDataSource x) x.Filled += Rebind;
                Bind();
            }
        }
        /// <summary>
        /// These are empty here, so each property set binds at once. DevExpress defers those
        /// updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        public void ExportToXls(string filePath) => ExcelFile.Write(MainView as ColumnView, filePath);

        void Rebind(object sender, EventArgs e) => Bind();
        static DataTable TableOf(object ds) =>
            ds is DataTable t ? t : ds is DataView v ? v.Table : ds is DataSet s ? (s.Tables.Count > 0 ? s.Tables[0] : null)
            : ds is IListSource l ? TableOf(l.GetList()) : null;

        void Bind()
        {
            if (mainView == null) { if (dataSource == null) return; MainView = new GridView(); return; }
            DataTable table = TableOf(dataSource);
            mainView.SetData(table);
            var main = mainView as GridView;
            DataRelation relation = null;
            GridView detail = null;
            if (main != null && table != null && table.ChildRelations.Count > 0)
            {
                var node = LevelTree.Nodes.FirstOrDefault(n => table.ChildRelations.Contains(n.RelationName ?? ""));
                relation = node != null ? table.ChildRelations[node.RelationName] : table.ChildRelations[0];
                detail = node?.LevelTemplate as GridView ?? ViewCollection.OfType<GridView>().FirstOrDefault(v => v != main) ?? new GridView();
                detail.SetData(relation.ChildTable);
            }
            split.Panel1.Controls.Clear();
            split.Panel2.Controls.Clear();
            split.Panel1.Controls.Add(mainView.Host);
            if (detail != null) split.Panel2.Controls.Add(detail.Host);
            // The details of all expanded master rows share one lower panel here, whereas
            // DevExpress draws each detail below its own master row.
            main?.SetDetail(relation, detail);
        }
        internal void ShowDetail(bool show) => split.Panel2Collapsed = !show;
    }
}
