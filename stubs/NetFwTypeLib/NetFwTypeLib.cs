// Replacement for the Windows Firewall type library (NetFwTypeLib, hnetcfg.dll), whose interop
// assembly isn't here: the two enums that TalnoNor names, with their documented values. The
// firewall itself is reached through COM (TalnoNor.Diagnostics.SystemDiagnostic).
namespace NetFwTypeLib
{
    public enum NET_FW_SCOPE_
    {
        NET_FW_SCOPE_ALL = 0
    }

    public enum NET_FW_IP_VERSION_
    {
        NET_FW_IP_VERSION_ANY = 2
    }
}
