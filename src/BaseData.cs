/*
 * Static fields hold the record currently being handled: a data-dictionary table name, id and
 * content, plus student, room and tenant values. Any code that sets or reads them shares them.
 */
namespace Avatar
{
    /// <summary>
    /// 基础数据（数据字典）：当前表名及正在编辑的记录
    /// </summary>
    public static class BaseData
    {
        public static string TableName, Id, Content;
    }

    public static class Student
    {
        public static string Id, Grade, StudentName, StudentPhone, StudentAddress, NewOld;
    }

    public static class Room
    {
        public static string RoomNo, Unit;
        public static decimal Price, Deposit;
    }

    public static class Tenant
    {
        public static string TenantName, TenantIdcard, TenantPhone, TenantAddress, CheckIn, CheckOut;
    }
}
