// The game's own namespaces that using lines name and that hold no class here.
namespace com.golf.proto.Constant { }
namespace com.golf.packet { }
namespace com.golf.main { }
namespace com.golf.pb { }
namespace com.golf.enums { }
namespace Cfg { }
namespace Data { }
namespace Datas.Redeem { }
namespace Message { }
namespace HotFix { }
namespace HotFix.Protocol { }
namespace Game.UI { }
namespace LEngine { }
namespace TimeMgrTool_time_mgr { }
namespace Horizon.BoxInfo { }
namespace Horizon.PaymentService { }
