using System;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An application tool an add-on brings, as the tool list keeps it; IsAddOn tells an add-on
    /// installed by the user from one the program ships.
    /// </summary>
    public class ApplicationToolAddOn
    {
        public ApplicationToolAddOn(IApplicationToolAddOn applicationToolAddOn)
        {
            ApplicationTool = applicationToolAddOn;
        }

        public Guid AddOnID => ApplicationTool.AddOnID;

        public IApplicationToolAddOn ApplicationTool { get; private set; }

        public bool IsAddOn { get; set; }

        public string Name => ApplicationTool.Name;

        public void Execute()
        {
            ApplicationTool.Execute();
        }
    }
}
