// Stand-ins for the Indy units (not in the tree) that the tree's IdFTP.Unit and frmPublish.Unit
// name in their static constructors: each unit class is empty, as nothing else of them is used.

namespace IdCustomTransparentProxy { public class Unit { } }
namespace IdExceptionCore { public class Unit { } }
namespace IdExplicitTLSClientServerBase { public class Unit { } }
namespace IdFTPCommon { public class Unit { } }
namespace IdFTPList { public class Unit { } }
namespace IdFTPListParseBase { public class Unit { } }
namespace IdIOHandler { public class Unit { } }
namespace IdIOHandlerSocket { public class Unit { } }
namespace IdReplyFTP { public class Unit { } }
namespace IdReplyRFC { public class Unit { } }
namespace IdReply { public class Unit { } }
namespace IdSocketHandle { public class Unit { } }
namespace IdStreamVCL { public class Unit { } }
namespace IdTCPConnection { public class Unit { } }
namespace IdTCPClient { public class Unit { } }
namespace IdThread { public class Unit { } }
namespace IdZLibCompressorBase { public class Unit { } }
namespace IdComponent { public class Unit { } }
namespace IdResourceStringsCore { public class Unit { } }
namespace IdIOHandlerStack { public class Unit { } }
namespace IdResourceStringsProtocols { public class Unit { } }
namespace IdSSL { public class Unit { } }
namespace IdGlobalProtocols { public class Unit { } }
namespace IdStack { public class Unit { } }
namespace IdSimpleServer { public class Unit { } }
namespace IdOTPCalculator { public class Unit { } }
namespace IdStreamVCLBase { public class Unit { } }
namespace IdBaseComponent { public class Unit { } }
