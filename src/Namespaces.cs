// GameData.cs names these namespaces in its using lines; no type needs them, so they stay empty.
namespace guai_ { }
namespace Ta_ { }
namespace JianZhu_ { }
namespace DIJI_ { }
namespace GBB_GameData_guai { }
namespace Map_diy { }
namespace ZuHe_ { }
