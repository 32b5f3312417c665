/*
 * Models a launcher (name, notes, capacity, enabled and CSM flags, preparation status) and a
 * wrapper that pairs one launcher with a LauncherStatus. The two statuses are different types. The
 * launcher's own Status is a LauncherPrepStatus and starts at Waiting (0). The wrapper's Status is
 * a LauncherStatus and starts at Prep (1).
 */
namespace Login.Libraries.DataTypes
{
    public class JALDANIXLauncherStatus
    {
        /// <summary>
        /// Each wrapper starts with its own new launcher, so Launcher is non-null unless a caller
        /// sets null.
        /// </summary>
        private JALDANIXLauncher _Launcher = new JALDANIXLauncher();
        private Login.Libraries.DataTypes.Enums.LauncherStatus _Status = Login.Libraries.DataTypes.Enums.LauncherStatus.Prep;

        public Login.Libraries.DataTypes.JALDANIXLauncher Launcher
        {
            get { return _Launcher; }
            set { _Launcher = value; }
        }

        public Login.Libraries.DataTypes.Enums.LauncherStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }

    public class JALDANIXLauncher
    {

        private string _Name = "";
        private string _Notes = "";
        /// <summary>
        /// Capacity starts at 0, and setters accept any value, including negatives.
        /// </summary>
        private int _Capacity;
        private bool _Enabled;
        private bool _CSM;
        private Login.Libraries.DataTypes.Enums.LauncherPrepStatus _Status;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }

        public int Capacity
        {
            get { return _Capacity; }
            set { _Capacity = value; }
        }

        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        public Login.Libraries.DataTypes.Enums.LauncherPrepStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public bool CSM
        {
            get { return _CSM; }
            set { _CSM = value; }
        }

    }
}
