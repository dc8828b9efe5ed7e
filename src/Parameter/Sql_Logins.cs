namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// One SQL login from sys.sql_logins. Form_BBS binds a list of them to a grid whose column
    /// widths follow this property order.
    /// </summary>
    public class Sql_Logins
    {
        public string name { get; set; }
        public int principal_id { get; set; }
        public string type_desc { get; set; }
        public string default_database_name { get; set; }
        public bool is_disabled { get; set; }
    }
}
