using System;
using System.Diagnostics;
using Daldevel.Drawing;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The base of a session add-on: an add-on gives its ID, name and description and its editor;
    /// by default it has no images, runs neither embedded nor external and starts nothing.
    /// </summary>
    public abstract class BaseSessionAddOn : ISessionAddOn
    {
        public abstract string AddOnDescription { get; }

        public abstract Guid AddOnID { get; }

        public virtual string AddOnVersion => "1.0";

        public virtual SessionAddOnConnectionCategory ConnectionCategory => SessionAddOnConnectionCategory.Other;

        public virtual Image LargeImage => null;

        public abstract string Name { get; }

        public virtual Image SmallImage => null;

        public virtual bool SupportEmbedded => false;

        public virtual bool SupportExternal => false;

        public virtual Process ConnectExternal(string parameters)
        {
            return null;
        }

        public abstract ISessionEditorUserControl CreateEditor();

        public virtual IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters)
        {
            return null;
        }

        public virtual IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters, ISession session)
        {
            return CreateEmbeddedFrame(parameters);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
