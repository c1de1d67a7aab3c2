using System;
using System.Linq;
using System.Xml.Serialization;
using Lorvovia.Config;
using Lorvovia.Exceptions;

namespace Lorvovia.Config
{
    /// <summary>
    /// Refers to an actuator by GUID and/or name. Equality looks only at Enabled, Guid and Name.
    /// </summary>
    public class ActuatorAssignment : ICloneable, IEquatable<ActuatorAssignment>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActuatorAssignment"/> class.
        /// </summary>
        public ActuatorAssignment() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActuatorAssignment"/> class.
        /// </summary>
        /// <param name="obj">The object.</param>
        public ActuatorAssignment(ActuatorAssignment obj)
            : this()
        {
            Copy(obj);
        }

        public override string ToString()
        {
            // A whitespace-only Name counts as no name, so the GUID path is used.
            if (!string.IsNullOrWhiteSpace(Name))
            {
                return Name;
            }

            if (!string.IsNullOrWhiteSpace(Guid))
            {
                // Try and resolve the GUID to see if we have a 'pretty' version of it
                ActuatorConfig[] list = ConfigFile<ConfigFileActuators>.Config.Actuators
                    .Where(obj => Guid.Equals(obj.guid, StringComparison.InvariantCultureIgnoreCase)).ToArray();

                // The friendly name is used only when exactly one configured actuator matches the
                // GUID, ignoring case. With no match or duplicate matches, the raw GUID text is
                // returned.
                return ((1 == list.Length) && !string.IsNullOrWhiteSpace(list[0].name)) ? list[0].name : Guid;
            }

            return base.ToString();
        }

        #region ICloneable

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            return new ActuatorAssignment(this);
        }

        #endregion ICloneable

        public bool Equals(ActuatorAssignment obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Guid and Name are compared ordinally and case-sensitively here, unlike the
            // case-insensitive lookup in ToString.
            return object.Equals(Enabled, obj.Enabled) && string.Equals(Guid, obj.Guid) && string.Equals(Name, obj.Name);
        }

        /// <summary>
        /// obj must not be null. The copy constructor and Clone both pass their argument straight
        /// through.
        /// </summary>
        public void Copy(ActuatorAssignment obj)
        {
            Enabled = obj.Enabled;
            Guid = obj.Guid;
            Name = obj.Name;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        [XmlElement("enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the GUID.
        /// </summary>
        /// <value>The GUID.</value>
        [XmlElement("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Gets a value indicating whether [GUID specified].
        /// </summary>
        /// <value><c>true</c> if [GUID specified]; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool GuidSpecified { get { return !string.IsNullOrWhiteSpace(Guid); } }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets a value indicating whether [name specified].
        /// </summary>
        /// <value><c>true</c> if [name specified]; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public bool NameSpecified { get { return !string.IsNullOrWhiteSpace(Name); } }
    }
}
