/*
 * Namespaces of the SDK that its files only import: MelraRia/UHAndroidConnector.cs and
 * MelraRia/UHIphoneConnector.cs say `using UHCOMMON;`, RaldaVo/UHClickEvent.cs and
 * RaldaVo/UHUIMainUGUI.cs say `using RaldaVo.Commands;`, and none of them uses a type of either,
 * so each only has to exist.
 */
namespace UHCOMMON { }
namespace RaldaVo.Commands { }
