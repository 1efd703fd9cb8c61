/*
 * Namespaces of the game that its files import with `using` and that hold nothing they use.
 */
namespace Common.DataHandle { }
namespace Common.ObjectHandle { }
namespace EZReplacer { }
namespace GameNet.GameNetData.ConfigStruct { }
namespace MyLog { }
namespace Net.CommonData { }
namespace Net.Event { }
namespace Yukari.ControllerSystem { }
