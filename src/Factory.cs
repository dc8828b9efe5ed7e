/*
 * Builds the program's main forms, dialogs and helper objects, choosing the variant for the
 * current environment. Each method reads Statics.DataCubeEnvironment when it is called: for AKTE
 * it returns the matching subclass from the AKTE namespace, and for any other value it returns the
 * base type. Callers only see the base type, so the environment must be set before the first
 * create call. Arguments are handed unchanged to whichever constructor is chosen.
 */
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;

namespace TelroVo.DataCube
{
    public static class Factory
    {
        public static FormMain CreateFormMain()
        {
            // Every value other than AKTE falls through to the base FormMain.
            switch (Statics.DataCubeEnvironment)
            {
                case DataCubeEnvironment.AKTE:
                    return new AKTE.FormMainAKTE();
                default: return new FormMain();
            }
        }

        public static FormDboNew CreateFormDboNew()
        {
            switch (Statics.DataCubeEnvironment)
            {
                case DataCubeEnvironment.AKTE:
                    return new AKTE.FormDboNewAKTE();
                default:
                    return new FormDboNew();
            }
        }

        public static Form_PowerBI CreateForm_PowerBI(Faktoren faktoren)
        {
            switch (Statics.DataCubeEnvironment)
            {
                case DataCubeEnvironment.AKTE:
                    return new AKTE.Form_PowerBIAKTE(faktoren);
                default:
                    return new Form_PowerBI(faktoren);
            }
        }

        /// <summary>
        /// Both branches pass the same factors and connection values in the same order.
        /// </summary>
        public static Form_BBS CreateForm_BBS(Faktoren faktoren, 
            string _database, string _server, string _user, string _password)
        {
            switch (Statics.DataCubeEnvironment)
            {
                case DataCubeEnvironment.AKTE:
                    return new AKTE.Form_BBSAKTE(faktoren,
                        _database, _server, _user, _password);
                default:
                    return new Form_BBS(faktoren,
                        _database, _server, _user, _password);
            }
        }

        /// <summary>
        /// Internal, unlike the other factories, so it can only be called from within this
        /// assembly.
        /// </summary>
        internal static Factory_WK CreateFactory_WK()
        {
            switch (Statics.DataCubeEnvironment)
            {
                case DataCubeEnvironment.AKTE:
                    return new AKTE.Factory_WKAKTE();
                default:
                    return new Factory_WK();
            }
        }

        /// <summary>
        /// The given controls go to the configurator that is built, whichever variant is chosen.
        /// </summary>
        public static TemplateConfigurator CreateTemplateConfigurator(TemplateControls controls)
        {
            switch (Statics.DataCubeEnvironment)
            {
                case DataCubeEnvironment.AKTE:
                    return new AKTE.TemplateConfiguratorAKTE(controls);
                default:
                    return new TemplateConfigurator(controls);
            }
        }

        public static Profile CreateProfile()
        {
            switch (Statics.DataCubeEnvironment)
            {
                case DataCubeEnvironment.AKTE:
                    return new AKTE.ProfileAKTE();
                default:
                    return new Profile();
            }
        }

    }
}
