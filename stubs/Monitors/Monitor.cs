// Stand-in for the product's Monitors library: one shared monitor through which the data layer
// and the forms tell each other that entities have changed.
namespace Monitors.Events
{
    public class DataChangedEvent
    {
        public DataChangedEvent(object entity)
        {
            this.Entity = entity;
        }

        public object Entity { get; private set; }
    }
}

namespace Monitors.Handlers
{
    public delegate void ChangeEntityEventHandler(Monitors.Events.DataChangedEvent e);
}

namespace Monitors
{
    using Monitors.Events;
    using Monitors.Handlers;

    public class Monitor
    {
        private static readonly Monitor instance = new Monitor();

        public static Monitor getMonitor()
        {
            return instance;
        }

        public event ChangeEntityEventHandler GoToFormListUser;
        public event ChangeEntityEventHandler OnInsertUser;
        public event ChangeEntityEventHandler OnDeleteUser;
        public event ChangeEntityEventHandler OnInsertGroup;
        public event ChangeEntityEventHandler OnUpdateGroup;
        public event ChangeEntityEventHandler OnDeleteGroup;
        public event ChangeEntityEventHandler OnInsertLicenseKey;
        public event ChangeEntityEventHandler OnUpdateLicenseKey;

        private static void Raise(ChangeEntityEventHandler handler, object entity)
        {
            if (handler != null)
                handler(new DataChangedEvent(entity));
        }

        public void CreateGoToFormListUserEvent(object entity)
        {
            Raise(this.GoToFormListUser, entity);
        }

        public void CreateInsertUserEvent(object entity)
        {
            Raise(this.OnInsertUser, entity);
        }

        public void CreateDeleteUserEvent(object entity)
        {
            Raise(this.OnDeleteUser, entity);
        }

        public void CreateInsertGroupEvent(object entity)
        {
            Raise(this.OnInsertGroup, entity);
        }

        public void CreateUpdateGroupEvent(object entity)
        {
            Raise(this.OnUpdateGroup, entity);
        }

        public void CreateDeleteGroupEvent(object entity)
        {
            Raise(this.OnDeleteGroup, entity);
        }

        public void CreateInsertLicenseKeyEvent(object entity)
        {
            Raise(this.OnInsertLicenseKey, entity);
        }

        public void CreateUpdateLicenseKeyEvent(object entity)
        {
            Raise(this.OnUpdateLicenseKey, entity);
        }
    }
}
