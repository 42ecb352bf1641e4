/*
 * Contract for panels attached to a parent main form: setup, refresh, named command dispatch and
 * cleanup.
 */
namespace ManageabilityCommanderTool.Panels
{
    public interface PanelInterface
    {
        void Setup(MainForm parent, object obj1, object obj2);
        void Cleanup();
        void UpdatePanel();
        void ForceUpdatePanel();
        void PerformAction(string command, object[] args);
    }
}
