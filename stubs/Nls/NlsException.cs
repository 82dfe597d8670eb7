// Stand-in for Agilent.B1500.Nls.NlsException: an exception whose message comes from the resources of the class that throws it.
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls
{
	/// <summary>
	/// Base of the localizable exceptions. The message ID is the class name (e.g. "NotChangeTestSetupException");
	/// CreateNlsMessage may add arguments. The text is looked up under the ID (or "ID.NlsMessage") in the
	/// ResourceManager of the thrower's type (X.resx beside the class, or the resources an
	/// <see cref="NlsManifestAttribute"/> names), then in those of its base classes; without any, the message is the ID.
	/// </summary>
	[Serializable]
	public class NlsException : Exception
	{
		private NlsMessage nlsMessage;

		public NlsException()
		{
		}

		/// <summary>Wraps the exception that caused this one (a system error, or an NLS exception passed on).</summary>
		public NlsException(Exception innerException)
			: base(null, innerException)
		{
		}

		/// <summary>An exception with a message of its own (ID and arguments) instead of the class name.</summary>
		protected NlsException(NlsMessage message, Exception innerException = null)
			: base(null, innerException)
		{
			this.nlsMessage = message;
		}

		protected NlsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			string id = info.GetString(Qualify("Id"));
			object[] arguments = (object[])info.GetValue(Qualify("Arguments"), typeof(object[]));
			if (id != null)
			{
				this.nlsMessage = new NlsMessage(id, arguments);
			}
		}

		/// <summary>The message ID and arguments (made on first use by CreateNlsMessage).</summary>
		public NlsMessage NlsMessage
		{
			get
			{
				if (this.nlsMessage == null)
				{
					this.nlsMessage = this.CreateNlsMessage(this.GetType().Name) ?? new NlsMessage(this.GetType().Name);
				}
				return this.nlsMessage;
			}
		}

		/// <summary>The text of the message from the resources, or its ID when there is none.</summary>
		public override string Message
		{
			get
			{
				NlsMessage message = this.NlsMessage;
				for (Type type = this.GetType(); type != null && type != typeof(Exception); type = type.BaseType)
				{
					string text = message.Lookup(ResourcesOf(type));
					if (text != null)
					{
						return text;
					}
				}
				return message.ToString();
			}
		}

		/// <summary>Makes the message for the given key (the class name); override to add arguments.</summary>
		protected virtual NlsMessage CreateNlsMessage(string key)
		{
			return new NlsMessage(key);
		}

		/// <summary>A serialization key that belongs to this class.</summary>
		protected string Qualify(string name)
		{
			return this.GetType().FullName + "." + name;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			NlsMessage message = this.NlsMessage;
			info.AddValue(Qualify("Id"), message.Id);
			info.AddValue(Qualify("Arguments"), message.Arguments, typeof(object[]));
		}

		private static ResourceManager ResourcesOf(Type type)
		{
			NlsManifestAttribute manifest = (NlsManifestAttribute)Attribute.GetCustomAttribute(type, typeof(NlsManifestAttribute), false);
			Assembly assembly = type.Assembly;
			string baseName = manifest != null && !string.IsNullOrEmpty(manifest.BaseName) ? manifest.BaseName : type.FullName;
			if (Array.IndexOf(assembly.GetManifestResourceNames(), baseName + ".resources") < 0)
			{
				return null;
			}
			return new ResourceManager(baseName, assembly);
		}
	}
}
