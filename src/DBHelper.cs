/*
 * Wraps access to a SQLite file named Data.mdb in the program's startup folder behind static
 * helpers. Each query method builds a new connection through MyCreateConnection, which gets its
 * string from GetConnString. It then builds a command through one of the MyCreateCommand
 * overloads, runs it and disposes both, except ExecuteReader, which hands the connection to the
 * reader it returns. The factory, conn and cmd fields are shared static state, overwritten on each
 * call. Errors are shown through MB.Excp and turned into null, zero or false, and many catch
 * blocks pass a DbException to ChangeDeveloperConfig, which can end the process.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
namespace Avatar
{
    /// <summary>
    /// 数据库操作组件,提供对数据库的各种常用操作,大大节省开发时间
    /// </summary>
    public abstract class DBHelper
    {
        #region SQLite
        //根据设计模式SimpleFactory,创建不同的工厂类
        private static DbProviderFactory factory;

        //连接对象connection
        private static DbConnection conn;

        //执行者对象
        private static DbCommand cmd;

        /// <summary>
        /// 备份SQLite数据库
        /// </summary>
        public static void BackupSQLite()
        {
            // Does nothing unless the ALLHelper.IsLoveDollars flag is set and the D: drive root
            // exists, so on machines without that drive no backup is attempted.
            if (!ALLHelper.IsLoveDollars) return;  if (!Directory.Exists("D:\\")) return;
            if (!Directory.Exists(AHelper.BACKUP_PATH)) Directory.CreateDirectory(AHelper.BACKUP_PATH);
            string SrcFile = Application.StartupPath + "\\" + "Data.mdb";
            // The timestamp uses full-width colons because Windows file names reject the ASCII
            // colon; with the time down to the second each run gets its own copy, and the
            // overwrite flag only matters when two backups fall in the same second.
            string DestFile = string.Format(@"{0}\Data.mdb_{1}", AHelper.BACKUP_PATH, DateTime.Now.ToString("yyyy_MM_dd_HH：mm：ss"));
            File.Copy(SrcFile, DestFile, true);
        }

        //得到数据库连接串
        private static string GetConnString()
        {
            try
            {
                StringBuilder connSB = new StringBuilder();

                string dataPath = Path.Combine(Application.StartupPath, "Data.mdb");
                // A missing database file is fatal: the user is told not to run the exe on its
                // own, and the process exits, so callers never get a connection string for a
                // missing file.
                if (!File.Exists(dataPath))
                {
                    MT.Error("找不到软件目录下的 Data.mdb 数据库。\n请不要把程序的 exe 文件单独复制出来运行 ！\n请不要把程序的 exe 文件单独复制出来运行 ！！\n请不要把程序的 exe 文件单独复制出来运行 ！！！");
                    Environment.Exit(0);
                }

                // Whether a password is added is decided again on every call from the Developer
                // key in the Main section of the ini file; a matching value, compared upper-cased,
                // marks the database as unencrypted and is stored in ALLHelper.IsDBPwdEmpty.
                ALLHelper.IsDBPwdEmpty = IniHelper.GetString("Main", "Developer", "", null).ToUpper() == "MORGAN";

                connSB.Append(@"Data Source=" + dataPath);
                
                // Without the marker the password clause is appended, giving Data Source=<startup
                // folder>\Data.mdb; Password=..., and this password must be the one EncryptSQLite
                // sets on the file.
                if (!ALLHelper.IsDBPwdEmpty) connSB.Append(@"; Password=YOUR_DB_PASSWORD");

                return connSB.ToString();
            }
            catch (Exception e)
            {
                MT.Error("GetConnString:\n" + e.Message);
                // On failure the connection receives this empty string as its connection string.
                return "";
            }
        }

        //根据语句及数据库连接串return查询的结果集中第一行第一列
        private static object GetSingle(string sql)
        {
            // Each scalar query gets its own connection; the using blocks dispose the command and
            // connection even on the early returns.
            using (DbConnection conn = MyCreateConnection())
            {
                using (DbCommand cmd = MyCreateCommand(conn, sql, false))
                {
                    // MyCreateCommand returns null when the test open in IsOpen fails, so the
                    // caller gets null just as for an empty result.
                    if (cmd == null) return null;
                    try
                    {
                        object obj = cmd.ExecuteScalar();
                        // A missing row and a SQL NULL both come back as null, so callers can't
                        // tell them apart; for example select max(Id) + 1 on an empty table yields
                        // DBNull and therefore null.
                        if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                        {
                            return null;
                        }
                        else
                        {
                            return obj;
                        }
                    }
                    catch (DbException e)
                    {
                        MB.Excp(e);
                        // A DbException can come from opening the file with a password that
                        // doesn't match its encryption; ChangeDeveloperConfig checks for that case
                        // and exits, otherwise null is returned.
                        ChangeDeveloperConfig(e);
                        return null;
                    }
                }
            }
        }

        // 2. 创建Connection连接   
        private static DbConnection MyCreateConnection()
        {
            // Looks up the provider registered under the System.Data.SQLite invariant name,
            // creates a connection and sets its string but does not open it. The factory stays in
            // a static field because the GetDataSet methods use it to create adapters.
            try
            {
                //创建一个具体的工厂类对象
                factory = DbProviderFactories.GetFactory("System.Data.SQLite");

                //通过工厂类对象创建Connection对象
                conn = factory.CreateConnection();

                //2.2 设置连接字符
                conn.ConnectionString = GetConnString();

                // The same object is also left in the static conn field, which the next call
                // replaces.
                return conn;
            }
            catch (Exception e)
            {
               MB.Excp(e);
               return null;
            }
        }

        // 3. 创建DbCommand命令对象   
        private static DbCommand MyCreateCommand(DbConnection conn, string sql = null, bool IsStoredProcedure = false)
        {
            // Before using the given connection, IsOpen opens and closes a separate test
            // connection; if that fails, null is returned and the callers' cmd null checks end the
            // query.
            try
            {
                if (!IsOpen()) return null;

                // Opening only when not yet open lets a connection that is already open be used as
                // it is, since opening an open connection throws.
                if (conn.State != ConnectionState.Open) conn.Open();

                //3.2 通过工厂类创建DbCommand对象
                cmd = conn.CreateCommand();

                // A null sql leaves the text unset, so the batch callers can assign each statement
                // later.
                if (sql != null) cmd.CommandText = sql;

                //3.3 确认sql是语句还是存储过程
                if (IsStoredProcedure) cmd.CommandType = CommandType.StoredProcedure;
                else cmd.CommandType = CommandType.Text;

                // The command is also kept in the static cmd field; callers work with the returned
                // reference.
                return cmd;
            }
            catch (Exception e)
            {
               MB.Excp(e);
               return null;
            }
        }

        // 3. 创建DbCommand命令对象   
        private static DbCommand MyCreateCommand(DbConnection conn, string sql, DbParameter[] parms, bool IsStoredProcedure = false)
        {
            // Unlike the first overload, this one does not test the connection through IsOpen; an
            // open failure lands in the catch and yields null.
            try
            {
                //3.1 打开连接
                if (conn.State != ConnectionState.Open) conn.Open();

                //3.2 通过工厂类创建DbCommand对象
                cmd = conn.CreateCommand();

                if (sql != null) cmd.CommandText = sql;

                //3.3 确认sql是语句还是存储过程
                if (IsStoredProcedure) cmd.CommandType = CommandType.StoredProcedure;
                else cmd.CommandType = CommandType.Text;

                //3.4 添加参数
                if (parms != null)
                {
                    // Each parameter's name must match a placeholder in sql, such as @tbName in
                    // CreateTable.
                    foreach (DbParameter p in parms)
                        cmd.Parameters.Add(p);
                }
                return cmd;
            }
            catch (Exception e)
            {
                MB.Excp(e);
                return null;
            }
        }

        //根据语句和参数以及数据库链接字符串return查询结果集第一行第一列
        private static object GetSingle(string sql, params DbParameter[] parms)
        {
            using (DbConnection conn = MyCreateConnection())
            {
                using (DbCommand cmd = MyCreateCommand(conn, sql, parms,false))
                {
                    try
                    {
                        // Uses the same null mapping as the unparameterized GetSingle; the Exists
                        // overloads rely on it when reading count(*) results.
                        object obj = cmd.ExecuteScalar();
                        if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                        {
                            return null;
                        }
                        else
                        {
                            return obj;
                        }
                    }
                    catch (DbException e)
                    {
                        MB.Excp(e);
                        ChangeDeveloperConfig(e);
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// 检测局域网的某个IP是否已经联网(可用)
        /// </summary>
        /// <param name="ip">IP</param>
        /// <returns></returns>
        public static bool PingHost(string ip)
        {
            try
            {
                // Send with only an address uses Ping's default timeout; any exception, such as an
                // address that can't be resolved, is shown and counted as unreachable.
                Ping pingSender = new Ping();
                PingReply reply = pingSender.Send(ip);
                return reply.Status == IPStatus.Success;
            }
            catch (Exception e)
            {
                MB.Excp(e);
                return false;
            }
        }

        /// <summary>
        /// 检测局域网的某个IP是否已经联网(可用)
        /// </summary>
        /// <returns></returns>
        public static bool PingHost()
        {
            string Ip = IniHelper.GetString("SqlServer", "Server", "127.0.0.1", null);
            return PingHost(Ip);
        }

        //检查sql连接字符串
        public static bool IsOpen()
        {
            // A separate connection is opened only to prove that the file and password work; the
            // using block closes it again. MyCreateCommand calls this before each command it
            // builds for unparameterized sql.
            using (DbConnection conn = MyCreateConnection())
            {
                try
                {
                    conn.Open();
                    return true;
                }
                catch (Exception e)
                {
                    MB.Excp(e);
                    return false;
                }
            }
        }

        //创建表
        public static bool CreateTable(string tbName, StringBuilder sqlCreate)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts the sqlite_master rows of type table with the given name; the name is bound
            // as a parameter, not spliced into the text.
            strSql.Append(" select count(*)               ");
            strSql.Append(" from   sqlite_master          ");
            strSql.Append(" where  type = 'table'         ");
            strSql.Append(" and    name = @tbName");
            // An existing table returns false, so callers can't tell it from a failed create.
            if (Exists(strSql, new SQLiteParameter("@tbName", tbName))) return false;
            // Insert's result is not used; success is judged by running the same existence query
            // again.
            Insert(sqlCreate);
            return Exists(strSql, new SQLiteParameter("@tbName", tbName));
        }

        //创建列
        public static bool CreateColumn(string tbName, string columns, string columnsType = null)
        {
            // columns and columnsType are parallel comma-separated lists, so entry i of each
            // belongs together; for example "Age,Name" with "INT,TEXT" adds Age INT and Name TEXT.
            string[] arrayColumn = columns.Split(',');
            string[] arrayColumnType = null;
            if (columnsType != null) arrayColumnType = columnsType.Split(',');
            StringBuilder sbSelect = new StringBuilder();
            StringBuilder sbAlter = new StringBuilder();
            for(int i = 0; i < arrayColumn.Length; i++)
            {
                sbSelect.Clear();
                sbSelect.Append(" select count(*)               ");
                sbSelect.Append(" from   sqlite_master          ");
                sbSelect.Append(" where  name = @tbName");
                // The column is looked for as a substring of the table's stored CREATE sql, so a
                // name that appears inside another column name counts as present; for example Name
                // is found in a table holding FirstName.
                sbSelect.Append(" and    sql like '%' || @column || '%';");
                if (Exists(sbSelect, new SQLiteParameter("@tbName", tbName), new SQLiteParameter("@column", arrayColumn[i])) == false)
                {
                    // Each missing column adds its own alter statement to one buffer, ended by a
                    // semicolon, and all of them run together at the end.
                    sbAlter.Append(" alter table " + tbName);
                    // Without a type list, each new column is VARCHAR(255).
                    if (columnsType == null) sbAlter.Append(" add Column " + arrayColumn[i] + " VARCHAR(255);");
                    else sbAlter.Append(" add Column " + arrayColumn[i] + " " + arrayColumnType[i] + ";");
                }

            }
            // When no column is missing, the buffer is empty, ExecuteSql returns 0 at once, and
            // the result is false.
            return Insert(sbAlter);
        }

        //得到最大ID
        public static int GetMaxID(string fieldName, string tableName)
        {
            // fieldName and tableName go into the SQL text as written. The query already adds one,
            // so a max of 7 gives 8; on an empty table max is NULL, GetSingle returns null and 1
            // is used.
            string strSql = "select max(" + fieldName + ") + 1 from " + tableName;
            object obj = GetSingle(strSql);
            if(obj == null)
            {
                return 1;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }

        //向上移动记录
        public static void MoveUp(string TableName, string FieldName, string CurId, string CurSort)
        {
            // Sort positions start at 1, so a record already at 1 stays where it is.
            if (Convert.ToInt32(CurSort) <= 1) return;

            StringBuilder strSql = new StringBuilder();

            // Two updates swap positions, and their order matters: the neighbour at CurSort-1
            // first moves to CurSort, then the current row, found by Id because two rows now share
            // CurSort, takes CurSort-1. For example, with CurSort 3 the row at 2 becomes 3, then
            // row CurId becomes 2.
            strSql.Append(" update    " + TableName);
            strSql.Append(" set       " + FieldName + "=" + CurSort);
            // SQLite does the subtraction, so CurSort must be numeric text.
            strSql.Append(" where     " + FieldName + "=" + CurSort + @"-1");
            Update(strSql);

            strSql.Clear();
            strSql.Append(" update    " + TableName);
            strSql.Append(" set       " + FieldName + "=" + CurSort + @"-1");
            strSql.Append(" where Id =" + CurId);
            Update(strSql);
        }
        //向下移动记录
        public static void MoveDown(string TableName, string FieldName, string CurId, string CurSort)
        {
            // GetMaxID returns max + 1, so subtracting 1 gives the current highest position, and
            // the last record is not moved.
            if (GetMaxID(FieldName, TableName) - 1 == Convert.ToInt32(CurSort)) return;

            StringBuilder strSql = new StringBuilder();

            // Mirrors MoveUp: the row at CurSort+1 moves to CurSort first, then the row with CurId
            // takes CurSort+1; for example, CurSort 2 swaps with the row at 3.
            strSql.Append(" update    " + TableName);
            strSql.Append(" set       " + FieldName + "=" + CurSort);
            strSql.Append(" where     " + FieldName + "=" + CurSort + @"+1");
            Update(strSql);

            strSql.Clear();
            strSql.Append(" update    " + TableName);
            strSql.Append(" set       " + FieldName + "=" + CurSort + @"+1");
            strSql.Append(" where Id =" + CurId);
            Update(strSql);
        }

        //执行SQL语句，查询返回bool
        public static bool Exists(string sql)
        {
            object obj = GetSingle(sql);
            if (obj==null)
            {
                return false;
            }
            else
            {
                if (Object.Equals(obj, null) || Object.Equals(obj, System.DBNull.Value))
                {
                    return false;
                }
                else
                {
                    // The scalar is read through its text, so it must be an integer such as a
                    // count(*); any count above 0 gives true.
                    return int.Parse(obj.ToString()) > 0;
                }
            }
        }

        //执行SQL语句，查询返回bool
        public static bool Exists(StringBuilder sql)
        {
            return Exists(sql.ToString());
        }

        //执行SQL语句，查询返回bool【带参数】
        public static bool Exists(string sql, params DbParameter[] parms)
        {
            // Returns true only for a positive integer scalar; null, DBNull and 0 give false.
            object obj = GetSingle(sql, parms);
            if (Object.Equals(obj, null) || Object.Equals(obj, System.DBNull.Value))
            {
                return false;
            }
            else
            {
                return int.Parse(obj.ToString()) > 0;
            }
        }

        //执行SQL语句，查询返回bool【带参数】
        public static bool Exists(StringBuilder sql, params DbParameter[] parms)
        {
            return Exists(sql.ToString(), parms);
        }

        //判断一个字段的值是否已存在
        public static bool Exists(string tableName, string fieldName, string fieldValue)
        {
            // A null or empty value counts as already present, so a uniqueness check before saving
            // rejects blank values.
            if (fieldValue == null || fieldValue.Length == 0) return true;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(*) ");
            strSql.Append(" from   " + tableName);
            strSql.Append(" where  " + fieldName + "=@fieldValue");
            // Only the value is bound as a parameter; the table and field names go into the text
            // as written.
            object obj = GetSingle(strSql.ToString(), new SQLiteParameter("@fieldValue", fieldValue));
            if (Object.Equals(obj, null) || Object.Equals(obj, System.DBNull.Value))
            {
                return false;
            }
            else
            {
                return int.Parse(obj.ToString()) > 0;
            }
        }

        /// <summary>
        /// 安全替换字符串中的单引号，通过加特定数量单引号实现
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string EscapeSql(String s)
        {
            // Doubles each single quote so the string can sit inside a '...' literal; for example,
            // it's becomes it''s.
            return s.Replace("'", "''");
        }

        //执行SQL语句，返回影响的记录数
        public static int ExecuteSql(string sql)
        {
            // An empty statement returns 0 without touching the database.
            if (sql.Length == 0) return 0;
            using (DbConnection conn = MyCreateConnection())
            {
                using (DbCommand cmd = MyCreateCommand(conn, sql, false))
                {
                    // 0 covers both a failed test open and a statement that changed no rows.
                    if (cmd == null) return 0;
                    try
                    {
                        return cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        MB.Excp(e);
                        return 0;
                    }
                }
            }
        }

        //执行SQL语句，返回影响的记录数
        public static int ExecuteSql(StringBuilder sql)
        {
            return ExecuteSql(sql.ToString());
        }

        //执行SQL语句，返回影响的记录数【带参数】
        public static int ExecuteSql(string sql, params DbParameter[] parms)
        {
            if (sql.Length == 0) return 0;
            using (DbConnection conn = MyCreateConnection())
            {
                using (DbCommand cmd = MyCreateCommand(conn, sql, parms,false))
                {   
                    try
                    {
                        return cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // Any exception is shown and mapped to 0; ChangeDeveloperConfig is not
                        // called on this path.
                        MB.Excp(e);
                        return 0;
                    }
                }
            }
        }

        //执行SQL语句，返回影响的记录数【带参数】
        public static int ExecuteSql(StringBuilder sql, params DbParameter[] parms)
        {
            return ExecuteSql(sql.ToString(), parms);
        }

        //执行SQL语句，事务处理
        public static bool ExecuteSql(ArrayList arrayList)
        {
            // Runs each list item's ToString as a statement on one connection inside one
            // transaction, so either all of them commit or, on a DbException, all roll back.
            using (DbConnection conn = MyCreateConnection())
            {
                using (DbCommand cmd = MyCreateCommand(conn, null))
                {
                    if (cmd == null) return false;
                    cmd.Connection = conn;
                    //3.6 开启事务
                    DbTransaction tran = conn.BeginTransaction();
                    cmd.Transaction = tran;
                    try
                    {
                        for (int i = 0; i < arrayList.Count; i++)
                        {
                            string strSql = arrayList[i].ToString();
                            // Blank or whitespace-only entries are skipped, not executed.
                            if (strSql.Trim().Length > 0)
                            {
                                cmd.CommandText = strSql;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        // true only after the commit; an empty list commits an empty transaction
                        // and still returns true.
                        tran.Commit();
                        return true;
                    }
                    catch (DbException e)
                    {
                        // The rollback runs before the error is reported, so none of the earlier
                        // statements in the list stay applied.
                        tran.Rollback();
                        MB.Excp(e);
                        ChangeDeveloperConfig(e);
                        MB.ErrorLog("ExecuteSql(ArrayList arrayList): " + e.Message);
                        return false;
                    }
                }
            }
        }

        //执行SQL语句，增删改记录
        public static int ExecuteSql(String sql, byte[] fs)
        {
            if (sql.Length == 0) return 0;
            using (DbConnection conn = MyCreateConnection())
            {
                using (DbCommand cmd = MyCreateCommand(conn, sql, false))
                {
                    // The statement must contain an @fs placeholder; the bytes are bound as a
                    // Binary parameter, for example for a BLOB column.
                    DbParameter parm = cmd.CreateParameter();
                    parm.DbType = System.Data.DbType.Binary;
                    parm.ParameterName = "@fs";
                    parm.Value = fs;
                    cmd.Parameters.Add(parm);
                    try
                    {
                        return cmd.ExecuteNonQuery();
                    }
                    catch (DbException e)
                    {
                        MB.Excp(e);
                        ChangeDeveloperConfig(e);
                        return 0;
                    }
                }
            }
        }

        //执行SQL语句，批量插入记录
        public static bool Insert(ArrayList arrayList)
        {
            // Batch insert, update and delete all go through the same transactional ExecuteSql;
            // the names only state the caller's intent.
            return ExecuteSql(arrayList);
        }

        //执行SQL语句，增加一条记录
        public static bool Insert(StringBuilder sql)
        {
            // A single statement counts as success when at least one row was affected, so a
            // statement matching no rows returns false.
            return ExecuteSql(sql.ToString()) > 0;
        }

        //执行SQL语句，增加一条记录
        public static bool Insert(StringBuilder sql, params DbParameter[] parms)
        {
            return ExecuteSql(sql.ToString(), parms) > 0;
        }

        //执行SQL语句，批量更新记录
        public static bool Update(ArrayList arrayList)
        {
            return ExecuteSql(arrayList);
        }

        //执行SQL语句，更新一条记录
        public static bool Update(StringBuilder sql)
        {
            return ExecuteSql(sql.ToString()) > 0;
        }

        //执行SQL语句，更新一条记录【带参数】
        public static bool Update(StringBuilder sql, params DbParameter[] parms)
        {
            return ExecuteSql(sql.ToString(), parms) > 0;
        }

        //执行SQL语句，批量删除记录
        public static bool Delete(ArrayList arrayList)
        {
            return ExecuteSql(arrayList);
        }

        //执行SQL语句，删除一条记录
        public static bool Delete(StringBuilder sql)
        {
            return ExecuteSql(sql.ToString()) > 0;
        }

        //根据语句及数据库连接串return查询的结果集
        public static DbDataReader ExecuteReader(string sql)
        {
            //连接留给读取器，读取器关闭时一并关闭
            DbConnection conn = MyCreateConnection();
            DbCommand cmd = MyCreateCommand(conn, sql, false);
            try
            {
                // The caller must close or dispose the reader, which then closes the connection;
                // nothing here disposes them on success.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (DbException e)
            {
                // The reader never took ownership, so the connection is disposed here before null
                // is returned.
                conn.Dispose();
                MB.Excp(e);
                ChangeDeveloperConfig(e);
                return null;
            }
        }

        //根据语句及数据库连接串以及参数return查询的结果集【带参数】
        public static DbDataReader ExecuteReader(string sql,params DbParameter[] parms)
        {
            //连接留给读取器，读取器关闭时一并关闭
            DbConnection conn = MyCreateConnection();
            DbCommand cmd = MyCreateCommand(conn, sql, parms, false);
            try
            {
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (DbException e)
            {
                conn.Dispose();
                MB.Excp(e);
                ChangeDeveloperConfig(e);
                return null;
            }
        }

        //return DataSet based on SQL
        public static DataSet GetDataSet(string sql, string srcTable="dt")
        {
            using (DbConnection conn = MyCreateConnection())
            {
                using (DbCommand cmd = MyCreateCommand(conn, sql, false))
                {
                    // The adapter comes from the static factory that MyCreateConnection set just
                    // above, so the connection must be created first.
                    using (DbDataAdapter apter = factory.CreateDataAdapter())
                    {
                        apter.SelectCommand = cmd;
                        DataSet ds = new DataSet();
                        try
                        {
                            // The result table is named srcTable, dt by default.
                            apter.Fill(ds, srcTable);
                            return ds;
                        }
                        catch (DbException e)
                        {
                            MB.Excp(e);
                            ChangeDeveloperConfig(e);
                            return null;
                        }
                    }
                }
            }
        }

        //return DataSet based on SQL
        public static DataSet GetDataSet(StringBuilder sql, string srcTable = "dt")
        {
            return GetDataSet(sql.ToString(), srcTable);
        }

        //return DataSet based on SQL【带参数】
        public static DataSet GetDataSet(string sql,params DbParameter[] parms)
        {
            using (DbConnection conn = MyCreateConnection())
            {
                using (DbCommand cmd = MyCreateCommand(conn,sql,parms,false))
                {
                    using (DbDataAdapter apter = factory.CreateDataAdapter())
                    {
                        apter.SelectCommand = cmd;
                        DataSet ds = new DataSet();
                        try
                        {
                            // Here the table is always named ds; GetDataTable reads only
                            // Tables[0].
                            apter.Fill(ds, "ds");
                            return ds;
                        }
                        catch (DbException e)
                        {
                            MB.Excp(e);
                            ChangeDeveloperConfig(e);
                            return null;
                        }
                    }
                }
            }
        }

        //return DataSet
        public static DataSet GetDataSet(ArrayList arrayList, string[] tableNames)
        {
            using (DbConnection conn = MyCreateConnection())
            {
                // One command is reused with its text changed for each query, and a new adapter
                // fills a table named by the same index in tableNames.
                using (DbCommand cmd = MyCreateCommand(conn, null, false))
                {
                    DataSet ds = new DataSet();
                    try
                    {
                        for (int i = 0; i < arrayList.Count; i++)
                        {
                            string strSql = arrayList[i].ToString();
                            // Entries of length 0 or 1 after trimming are skipped, but the index
                            // still advances, so tableNames stays aligned with arrayList and must
                            // be at least as long.
                            if (strSql.Trim().Length > 1)
                            {
                                DbDataAdapter apter = factory.CreateDataAdapter();
                                cmd.CommandText = strSql;
                                apter.SelectCommand = cmd;
                                apter.Fill(ds, tableNames[i]);
                            }
                        }
                        return ds;
                    }
                    catch (DbException e)
                    {
                        MB.Excp(e);
                        ChangeDeveloperConfig(e);
                        return null;
                    }
                }
            }
        }

        //得到表，字符型参数
        public static DataTable GetDataTable(string sql)
        {
            // Returns the first table of the filled DataSet, named dt.
            return GetDataSet(sql, "dt").Tables[0];
        }

        //得到表，字符型参数
        public static DataTable GetDataTable(StringBuilder sql)
        {
            return GetDataSet(sql.ToString(), "dt").Tables[0];
        }

        //得到表，字符型参数（带参数）
        public static DataTable GetDataTable(string sql, params DbParameter[] parms)
        {
            return GetDataSet(sql, parms).Tables[0];
        }

        //得到表，字符型参数（带参数）
        public static DataTable GetDataTable(StringBuilder sql, params DbParameter[] parms)
        {
            return GetDataSet(sql.ToString(), parms).Tables[0];
        }

        //加密SQLite，数据库密码区分大小写
        public static bool EncryptSQLite()
        {
            // Opens with the connection string for the current marker, then ChangePassword rekeys
            // the file; the ini marker must then match the new state, or later connections fail
            // and ChangeDeveloperConfig flips the marker.
            using (SQLiteConnection conn = new SQLiteConnection(GetConnString()))
            {
                try
                {
                    if (conn.State == ConnectionState.Closed) conn.Open();
                    // This password must equal the one GetConnString appends, since both describe
                    // the same encrypted file.
                    conn.ChangePassword(@"YOUR_DB_PASSWORD");
                    conn.Close();
                    return true;
                }
                catch (Exception e)
                {
                    MB.Excp(e);
                    return false;
                }

            }
        }

        //解密SQLite，数据库密码区分大小写
        public static bool DecryptSQLite()
        {
            using (SQLiteConnection conn = new SQLiteConnection(GetConnString()))
            {
                try
                {
                    if (conn.State == ConnectionState.Closed) conn.Open();
                    // An empty password removes the encryption, after which connections must omit
                    // the Password clause, so the ini marker must be set.
                    conn.ChangePassword(@"");
                    conn.Close();
                    return true;
                }
                catch (Exception e)
                {
                    MB.Excp(e);
                    return false;
                }
            }
        }

        //检测密码属性，更新数据库连接配置文件
        public static void ChangeDeveloperConfig(DbException ex)
        {
            // Only the "file is not a database" message, which SQLite raises when the password in
            // use doesn't match the file's encryption, is handled; other exceptions return without
            // effect.
            if (ex.Message.Contains(@"file is not a database"))
            {
                // The marker is read again and then inverted: if the file was opened as
                // unencrypted, the value is cleared so the password gets added, and otherwise the
                // marker value is written so it gets left out.
                ALLHelper.IsDBPwdEmpty = IniHelper.GetString("Main", "Developer", "", null).ToUpper() == "MORGAN";
                if (ALLHelper.IsDBPwdEmpty) IniHelper.WriteString("Main", "Developer", "", null);
                else IniHelper.WriteString("Main", "Developer", "Morgan", null);
                MT.Error("数据库的加（解）密异常，重新运行软件恢复正常！");
                // The user is asked to restart and the process exits; the next connection string
                // follows the flipped setting.
                Environment.Exit(0);
            }
        }
        #endregion
    }
}
