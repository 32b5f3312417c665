/*
 * Pairs a name with a double value; a new instance has an empty name and a value of 1.0, which the
 * parameterless constructor keeps and the other constructor replaces.
 */
namespace Login.Libraries.Library
{
    public class VSIDataMultiplier
    {
        private string _Name = "";
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        private double _Value = 1.0;
        public double Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        public VSIDataMultiplier()
        { }

        public VSIDataMultiplier(string Name, double Value)
        {
            this._Name = Name;
            this._Value = Value;
        }

    }
}
