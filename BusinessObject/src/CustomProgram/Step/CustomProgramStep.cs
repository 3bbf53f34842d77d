using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;

namespace BusinessObject.CustomProgram.Step
{
    /// <summary>
    /// One step of a custom program. The action comes from the class's CustomProgramStepAction
    /// attribute; the step follows the changes of its program (OnOwnerPropertyChanging/Changed)
    /// unless it is loading data, and is checked by the program through ValidateInternal.
    /// </summary>
    public abstract class CustomProgramStep : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private CustomProgram _customProgram;
        private bool _loadingData;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; set; }

        /// <summary>
        /// Position in the program, from 1; the program's step list keeps it in order.
        /// </summary>
        public int SortId { get; set; }

        public ActionId ActionId
        {
            get
            {
                var attribute = (CustomProgramStepActionAttribute)Attribute.GetCustomAttribute(
                    GetType(), typeof(CustomProgramStepActionAttribute));
                return attribute?.ActionId ?? ActionId.None;
            }
        }

        public CustomProgram CustomProgram
        {
            get => _customProgram;
            set
            {
                if (ReferenceEquals(_customProgram, value)) return;
                if (_customProgram != null)
                {
                    _customProgram.PropertyChanging -= OnProgramPropertyChanging;
                    _customProgram.PropertyChanged -= OnProgramPropertyChanged;
                }
                _customProgram = value;
                if (_customProgram != null)
                {
                    _customProgram.PropertyChanging += OnProgramPropertyChanging;
                    _customProgram.PropertyChanged += OnProgramPropertyChanged;
                }
            }
        }

        public abstract string Summary { get; }

        /// <summary>
        /// Errors found by the last validation of the program.
        /// </summary>
        public List<StepErrorType> ErrorList { get; private set; } = new List<StepErrorType>();

        public bool HasErrors => ErrorList.Count > 0;

        /// <summary>
        /// While loading, the step neither raises property events nor follows its program.
        /// </summary>
        public void BeginLoadData()
        {
            _loadingData = true;
        }

        public void EndLoadData()
        {
            _loadingData = false;
        }

        public virtual void OnOwnerPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
        }

        public virtual void OnOwnerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void OnProgramPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (!_loadingData) OnOwnerPropertyChanging(sender, e);
        }

        private void OnProgramPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_loadingData) OnOwnerPropertyChanged(sender, e);
        }

        protected void RaisePropertyChanging(string propertyName)
        {
            if (!_loadingData) PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (!_loadingData) PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets a field and raises the property events when the value changes; returns whether it
        /// changed.
        /// </summary>
        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            RaisePropertyChanging(propertyName);
            field = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        internal void Validate(ValidationData validationData)
        {
            ValidateInternal(validationData);
        }

        protected virtual void ValidateInternal(ValidationData validationData)
        {
        }

        /// <summary>
        /// A copy of the step's data that belongs to no program yet and has no database id.
        /// </summary>
        public CustomProgramStep Copy()
        {
            var copy = (CustomProgramStep)MemberwiseClone();
            copy.PropertyChanging = null;
            copy.PropertyChanged = null;
            copy._customProgram = null;
            copy.ErrorList = new List<StepErrorType>();
            copy.Id = 0;
            return copy;
        }

        #region XML

        private IEnumerable<PropertyInfo> DataProperties =>
            GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.IsDefined(typeof(DataAttribute), true));

        /// <summary>
        /// Writes each [Data] property as a child element of the current element, e.g.
        /// &lt;Volume&gt;12.5&lt;/Volume&gt;, with invariant number formats.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            foreach (var property in DataProperties)
            {
                var value = property.GetValue(this, null);
                writer.WriteElementString(property.Name, Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
            }
        }

        /// <summary>
        /// Reads the element the reader stands on (as WriteXml wrote it inside it) up to and
        /// including its end element. Child elements that name no [Data] property are skipped.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            var properties = DataProperties.ToDictionary(p => p.Name);
            reader.MoveToContent();
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            reader.ReadStartElement();
            reader.MoveToContent();
            while (reader.NodeType == XmlNodeType.Element)
            {
                if (properties.TryGetValue(reader.Name, out var property))
                {
                    var text = reader.ReadElementContentAsString();
                    var type = property.PropertyType;
                    property.SetValue(this, type.IsEnum
                        ? Enum.Parse(type, text)
                        : Convert.ChangeType(text, type, CultureInfo.InvariantCulture), null);
                }
                else
                {
                    reader.Skip();
                }
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Reads a step written by the given file version; steps whose data changed meaning between
        /// versions convert it here.
        /// </summary>
        public virtual void ReadXml(XmlReader reader, Version fileversion)
        {
            ReadXml(reader);
        }

        #endregion
    }
}
