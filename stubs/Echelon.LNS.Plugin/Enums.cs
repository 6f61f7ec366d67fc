// Stand-in for the LNS plug-in framework (Echelon.LNS.Plugin): the enums its callers use.
namespace Echelon.LNS.Plugin
{
    public enum ComponentAppScope
    {
        System = 0,
        Subsystem = 1,
        Device = 2
    }

    public enum Feature
    {
        Feature1 = 1,
        All = -1
    }

    /// <summary>
    /// The director's command ids. Configure is the director's attribute view and Browse its NV
    /// table, so they share those ids.
    /// </summary>
    public enum EnumCommandIds
    {
        Common_ObjectViewAllAttributes = 13,
        Common_ObjectViewNVTable44 = 20,
        Common_ObjectNvEditor = 12562,
        Configuration_Dialog = Common_ObjectViewAllAttributes,
        Custom_Dialog = Common_ObjectViewNVTable44
    }

    public enum EnumClassIds
    {
        Network = 1,
        Classid_Network = Network,
        Device = 7
    }
}
