namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// One database user from the compatibility view sysusers; the flags are the view's int
    /// columns. Form_BBS binds a list of them to a grid whose column widths follow this property
    /// order.
    /// </summary>
    public class Sql_Database_Users
    {
        public string name { get; set; }
        public int hasdbaccess { get; set; }
        public int islogin { get; set; }
        public int isntname { get; set; }
        public int isntgroup { get; set; }
        public int isntuser { get; set; }
        public int issqluser { get; set; }
    }
}
