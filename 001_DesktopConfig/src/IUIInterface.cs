/*
 * Holds the current desktop config path and looks up display details for configuration tags.
 */
namespace DesktopConfig
{
    interface IUIInterface
    {
        void SetDefaultPath();
        void ChangeConfigPath(string Path);
        string GetConfigPath();
        Selected_Node_Details Get_Details_of_Selected_Node(string Node);
    }
}
