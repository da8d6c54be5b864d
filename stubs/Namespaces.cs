// Stand-in for third-party namespaces that using lines name and nothing here declares.
namespace LuaInterface { }
namespace Boomlagoon.JSON { }
namespace AssetBundles { }
