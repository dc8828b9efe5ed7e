// Namespaces that FormMain.cs and FormMain.Profile.cs import and from which no type is used; they hold no type here.
namespace TelroVo.DataCube.Controlling.Applikation { }
namespace TelroVo.DataCube.Controlling.Contracts { }
namespace TelroVo.DataCube.Controlling.Contracts.Layouts { }
namespace TelroVo.DataCube.Controlling.Export.Api { }
namespace TelroVo.DataCube.Controlling.Export.Service { }
namespace Configurator { }
