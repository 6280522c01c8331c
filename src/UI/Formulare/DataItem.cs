/*
 * Pairs an integer Pid with a description. ToString returns the description, so a list or combo
 * box of DataItem objects shows the text while the Pid stays reachable through its property.
 */
namespace TELDAFEN.CarDiagnosticCenter.UI.Formulare
{
    internal class DataItem
    {
        private int _pid;
        private string _description;

        public DataItem(int pid, string desc)
        {
            this._pid = pid;
            this._description = desc;
        }

        public int Pid
        {
            get
            {
                return this._pid;
            }
            set
            {
                this._pid = value;
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }

        public override string ToString()
        {
            return this._description;
        }
    }
}
