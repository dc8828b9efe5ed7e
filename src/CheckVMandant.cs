/*
 * Property bag of OrgIdName with a client's Nummer and Name1.
 */
namespace TelroVo.DataCube
{
    internal class CheckVMandant
    {
        public string OrgIdName { get; set; }
        public string Nummer { get; set; }
        public string Name1 { get; set; }
    }
}
