namespace Lib_Common.Db;

public class DaltatixDatabaseDTO { }
