using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace iTunesXmlLibrary
{
	/// <summary>
	/// An exception thrown when a method attempts to extract a string from a string, but the sub-string is not contained in the string. 
	/// </summary>
	[Serializable]
	public class SubStringNotFoundException : Exception, ISerializable
	{
		/// <summary>
		/// Backing field for Message, kept apart from the base message so it can be written under
		/// its own "message" entry. The two-argument constructor sets only this field.
		/// </summary>
		string message;
		/// <summary>
		/// Gets a message that describes the exception.
		/// </summary>
		public override string Message
		{
			get
			{
				// Returns the field rather than base.Message, so a null message passed to a
				// constructor gives null here.
				return this.message;
			}
		}

		/// <summary>
		/// Gets a the substring that was not found in the data string.
		/// </summary>
		public string SubString { get; set; }

		/// <summary>
		/// Gets the data string where the sub-string was not found.
		/// </summary>
		public string DataString { get; set; }

		/// <summary>
		/// Initializes a new instance of the SubStringNotFoundException class using substring and data string.
		/// </summary>
		/// <param name="subString">The sub-string that was not contained in the data string.</param>
		/// <param name="dataString">The data string that was expected to contain the sub-string.</param>
		public SubStringNotFoundException(string subString, string dataString)
		{
			// For subString "</integer>" and dataString "<integer>12" this gives: Substring
			// '</integer>' not found in data string '<integer>12'.
			this.message = string.Format("Substring '{0}' not found in data string '{1}'.", subString, dataString);
			this.SubString = subString;
			this.DataString = dataString;
		}

		/// <summary>
		/// Initializes a new instance of the SubStringNotFoundException class.
		/// </summary>
		/// <param name="message">The error message.</param>
		/// <param name="subString">The sub-string that was not contained in the data string.</param>
		/// <param name="dataString">The data string that was expected to contain the sub-string.</param>
		public SubStringNotFoundException(string message, string subString, string dataString)
			: base(message)
		{
			this.message = message;
			this.SubString = subString;
			this.DataString = dataString;
		}

		/// <summary>
		/// Initializes a new instance of the SubStringNotFoundException class.
		/// </summary>
		/// <param name="message">The error message.</param>
		/// <param name="subString">The sub-string that was not contained in the data string.</param>
		/// <param name="dataString">The data string that was expected to contain the sub-string.</param>
		/// <param name="innerException">The inner exception.</param>
		public SubStringNotFoundException(string message, string subString, string dataString, Exception innerException)
			: base(message, innerException)
		{
			this.message = message;
			this.SubString = subString;
			this.DataString = dataString;
		}

        /// <summary>
		/// Initializes a new instance of the SubStringNotFoundException class.
        /// </summary>
        /// <param name="info">Info.</param>
        /// <param name="context">Context.</param>
        public SubStringNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // These names must match those written in GetObjectData; GetString throws
            // SerializationException for a name that is absent.
            this.message = info.GetString("message");
            this.SubString = info.GetString("SubString");
            this.DataString = info.GetString("DataString");
        }

        /// <summary>
		/// Implements the System.Runtime.Serialization.ISerializable interface and returns the data needed to serialize the exception.
        /// </summary>
        /// <param name="info">Info.</param>
        /// <param name="context">Context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Base entries are written first, then the three added here, in step with the
            // deserialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("message", this.message);
            info.AddValue("SubString", this.SubString);
            info.AddValue("DataString", this.DataString);
        }
	}
}
