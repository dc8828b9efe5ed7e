namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// One database principal from sys.database_principals. Form_BBS binds a list of them to a
    /// grid whose column widths follow this property order.
    /// </summary>
    public class Sql_Principals
    {
        public string name { get; set; }
        public int principal_id { get; set; }
        public string type_desc { get; set; }
        public string default_schema_name { get; set; }
        public bool is_fixed_role { get; set; }
        public string authentication_type_desc { get; set; }
    }
}
