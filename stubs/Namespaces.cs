// Stand-in for third-party namespaces that using lines name and nothing here declares.
namespace LuaInterface { }
namespace com.bbbirder.octohelper { }
namespace Boomlagoon.JSON { }
namespace AssetBundles { }
