// Stand-in for Agilent.B1500.InterOpModels.DuplicateOnhandSetupListNameException: a preset group of that name is already there.
using System;
using System.Runtime.Serialization;
using Agilent.B1500.Nls;

namespace Agilent.B1500.InterOpModels
{
	/// <summary>
	/// Thrown (or returned among import errors) when a preset group being added or imported has the name of
	/// one that exists; <see cref="Name"/> is that name.
	/// </summary>
	[Serializable]
	public class DuplicateOnhandSetupListNameException : NlsException
	{
		private readonly string name;

		public DuplicateOnhandSetupListNameException(string name)
		{
			this.name = name ?? string.Empty;
		}

		protected DuplicateOnhandSetupListNameException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			this.name = info.GetString(Qualify("Name"));
		}

		/// <summary>The name already in use.</summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>"A preset group named '...' already exists." unless resources say otherwise.</summary>
		public override string Message
		{
			get
			{
				string text = base.Message;
				return text == this.NlsMessage.ToString() ? string.Format("A preset group named '{0}' already exists.", this.name) : text;
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue(Qualify("Name"), this.name);
		}

		protected override NlsMessage CreateNlsMessage(string key)
		{
			return new NlsMessage(key, this.name);
		}
	}
}
