namespace TelroVo.DataCube.Parameter
{
    public class Profile
    {
        public virtual void Get_Profile_Dateien(Profile profile)
        {
        }
    }
}
