using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Script.Serialization;

namespace BririLor
{
    /// <summary>
    /// Summary of one bundle operation, stored as JSON in BundleOperationsLog.Json: its steps in order.
    /// </summary>
    public class BoLog
    {
        public List<BoStep> _BoSteps { get; set; } = new List<BoStep>();
    }

    /// <summary>
    /// One step of a bundle operation and the objects it was given.
    /// </summary>
    public class BoStep : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public BoStep() { }

        public BoStep(int no, string name, string text)
        {
            _No = no;
            _Name = name;
            _Text = text;
        }

        public int _No { get; set; }
        public string _Name { get; set; }
        public string _Text { get; set; }
        public List<BoObject> _BoObjects { get; set; } = new List<BoObject>();

        private bool _p_ShowExpandButton;
        [ScriptIgnore]
        public bool _ShowExpandButton
        {
            get { return _p_ShowExpandButton; }
            set
            {
                _p_ShowExpandButton = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("_ShowExpandButton"));
            }
        }
    }

    /// <summary>
    /// A store, device, spot, content or option named in a bundle-operation step.
    /// </summary>
    public class BoObject
    {
        public BoObject() { }

        public BoObject(string type, string id, string name) : this(type, id, name, null) { }

        public BoObject(string type, string id, string name, string code)
        {
            _Type = type;
            _ID = id;
            _Name = name;
            _Code = code;
        }

        public string _Type { get; set; }
        public string _ID { get; set; }
        public string _Name { get; set; }
        public string _Code { get; set; }
    }
}
