// Stand-in for Agilent.B1500.Test.Bench.OnhandSetupListSet: the preset groups in the data folder, the group in use, import/export of groups and setups.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class OnhandSetupListSet : IOnhandSetupListSet
	{
		public const string GroupsKind = "PresetGroups";
		public const string SetupKind = "Setup";
		public const string DefaultName = "My Favorite";

		private readonly string folder;
		private readonly List<OnhandSetupList> lists = new List<OnhandSetupList>();
		private readonly SyncSignal effectiveChanged = new SyncSignal(TimeSpan.FromSeconds(5));
		private OnhandSetupList effective;
		private Timer warmUp;

		/// <summary>Loads the groups kept in folder; makes "My Favorite" when there is none.</summary>
		public OnhandSetupListSet(string folder)
		{
			this.folder = folder;
			XmlDocument index = BenchFiles.Load(this.IndexFile);
			string effectiveName = null;
			if (index != null)
			{
				effectiveName = index.DocumentElement.GetAttribute("Effective");
				foreach (XmlNode node in index.DocumentElement.ChildNodes)
				{
					XmlElement entry = node as XmlElement;
					if (entry == null)
					{
						continue;
					}
					XmlDocument group = BenchFiles.Load(Path.Combine(folder, entry.GetAttribute("File")));
					if (group != null)
					{
						this.lists.Add(OnhandSetupList.FromXml(folder, group.DocumentElement, null));
					}
				}
			}
			if (this.lists.Count == 0)
			{
				this.lists.Add(this.NewList(DefaultName));
			}
			this.effective = this.lists.Find(l => l.Name == effectiveName) ?? this.lists[0];
			this.SaveIndex();
		}

		private string IndexFile
		{
			get { return Path.Combine(this.folder, "groups.xml"); }
		}

		/// <summary>True while the effective list is warmed up (its setups checked and ready to run).</summary>
		public bool WarmedUp { get; private set; }

		public IOnhandSetupList EffectiveList
		{
			get { return this.effective; }
			set
			{
				OnhandSetupList list = value as OnhandSetupList;
				if (list == null || !this.lists.Contains(list) || list == this.effective)
				{
					return;
				}
				this.effective = list;
				this.WarmedUp = false;
				this.SaveIndex();
				this.effectiveChanged.Raise();
			}
		}

		public OnhandSetupList Effective
		{
			get { return this.effective; }
		}

		public EventAsserter EffectiveListChangeAsserter
		{
			get { return this.effectiveChanged.Asserter; }
		}

		public EventSyncer EffectiveListChangeSyncer
		{
			get { return this.effectiveChanged.Syncer; }
		}

		public IOnhandSetupList[] Enumerate()
		{
			return this.lists.ToArray();
		}

		public IOnhandSetupList Add(string name)
		{
			this.CheckNewName(name);
			OnhandSetupList list = this.NewList(name);
			this.lists.Add(list);
			this.SaveIndex();
			return list;
		}

		/// <summary>Removes the group and its file; the last group is replaced by an empty "My Favorite".</summary>
		public void Remove(IOnhandSetupList list)
		{
			OnhandSetupList mine = list as OnhandSetupList;
			if (mine == null || !this.lists.Remove(mine))
			{
				return;
			}
			mine.Delete();
			if (this.lists.Count == 0)
			{
				this.lists.Add(this.NewList(DefaultName));
			}
			bool wasEffective = mine == this.effective;
			if (wasEffective)
			{
				this.effective = this.lists[0];
			}
			this.SaveIndex();
			if (wasEffective)
			{
				this.effectiveChanged.Raise();
			}
		}

		public void SetName(IOnhandSetupList list, string name)
		{
			OnhandSetupList mine = list as OnhandSetupList;
			if (mine == null || mine.Name == name)
			{
				return;
			}
			this.CheckNewName(name);
			mine.Rename(name);
			this.SaveIndex();
		}

		public NlsException[] Import(PackageTransporter transporter)
		{
			return this.ImportGroups(transporter, null, null);
		}

		public NlsException[] Import(PackageTransporter transporter, string sourceName, string destinationName)
		{
			return this.ImportGroups(transporter, sourceName, destinationName);
		}

		public PackageTransporter Export(IOnhandSetupList[] lists)
		{
			PackageTransporter transporter = new PackageTransporter(GroupsKind, true);
			foreach (IOnhandSetupList list in lists)
			{
				transporter.Root.AppendChild(((OnhandSetupList)list).ToXml(transporter.Document));
			}
			return transporter;
		}

		public PackageTransporter ExportEffectiveList()
		{
			return this.Export(new IOnhandSetupList[] { this.effective });
		}

		public void Exists(PackageTransporter transporter)
		{
			TestSetup setup = SetupOf(transporter);
			if (this.effective.Sequence.IndexOf(setup.Name) >= 0)
			{
				throw new DuplicateOnhandSetupNameException(setup.Name);
			}
		}

		public NlsException[] ImportSetup(PackageTransporter transporter)
		{
			try
			{
				this.effective.Store(SetupOf(transporter));
				return new NlsException[0];
			}
			catch (NlsException e)
			{
				return new NlsException[] { e };
			}
		}

		public PackageTransporter ExportFavoriteSetup(ITestSetupProfile profile)
		{
			PackageTransporter transporter = new PackageTransporter(SetupKind, true);
			TestSetup setup = profile as TestSetup;
			if (setup == null)
			{
				int index = this.effective.Sequence.IndexOf(profile.Name);
				if (index < 0)
				{
					throw new TransportFunctionException("The setup \"" + profile.Name + "\" is not in the preset group.");
				}
				setup = this.effective.Sequence.ItemAt(index).Setup;
			}
			transporter.Root.AppendChild(setup.ToXml(transporter.Document));
			return transporter;
		}

		/// <summary>After the delay, checks every setup of the effective list so that a run can start at once.</summary>
		public void StartWarmingUpEffectiveList(TimeSpan delay)
		{
			this.StopWarmingUpEffectiveList();
			OnhandSetupList list = this.effective;
			this.warmUp = new Timer(state =>
			{
				foreach (ITestSetupSequenceItem item in list.Sequence.ToArray())
				{
					((TestSetupSequenceItem)item).Setup.Measure();
				}
				this.WarmedUp = list == this.effective;
			}, null, delay < TimeSpan.Zero ? TimeSpan.Zero : delay, Timeout.InfiniteTimeSpan);
		}

		public void StopWarmingUpEffectiveList()
		{
			Timer timer = this.warmUp;
			this.warmUp = null;
			if (timer != null)
			{
				timer.Dispose();
			}
			this.WarmedUp = false;
		}

		public OnhandSetupList Find(string name)
		{
			return this.lists.Find(l => l.Name == name);
		}

		/// <summary>The setup of a favorite setup package.</summary>
		public static TestSetup SetupOf(PackageTransporter transporter)
		{
			IList<XmlElement> parts = transporter.GetParts(TestSetup.ElementName);
			if (parts.Count == 0)
			{
				throw new TransportFunctionException("The file holds no test setup.");
			}
			return TestSetup.FromXml(parts[0]);
		}

		private NlsException[] ImportGroups(PackageTransporter transporter, string sourceName, string destinationName)
		{
			List<NlsException> errors = new List<NlsException>();
			IList<XmlElement> parts = transporter.GetParts(OnhandSetupList.ElementName);
			if (parts.Count == 0)
			{
				errors.Add(new TransportFunctionException("The file holds no preset group."));
				return errors.ToArray();
			}
			foreach (XmlElement part in parts)
			{
				string name = part.GetAttribute("Name");
				if (sourceName != null && name != sourceName)
				{
					continue;
				}
				string target = destinationName ?? name;
				if (this.Find(target) != null)
				{
					errors.Add(DuplicateName(target));
					continue;
				}
				OnhandSetupList list = OnhandSetupList.FromXml(this.folder, part, target);
				list.Save();
				this.lists.Add(list);
			}
			this.SaveIndex();
			return errors.ToArray();
		}

		private OnhandSetupList NewList(string name)
		{
			OnhandSetupList list = new OnhandSetupList(this.folder, name);
			list.Save();
			return list;
		}

		private void SaveIndex()
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("PresetGroups");
			root.SetAttribute("Effective", this.effective != null ? this.effective.Name : string.Empty);
			foreach (OnhandSetupList list in this.lists)
			{
				XmlElement entry = document.CreateElement("Group");
				entry.SetAttribute("Name", list.Name);
				entry.SetAttribute("File", Path.GetFileName(list.FilePath));
				root.AppendChild(entry);
			}
			document.AppendChild(root);
			BenchFiles.Save(document, this.IndexFile);
		}

		/// <summary>
		/// Throws when name cannot name a group: empty or blank, or in use.
		/// </summary>
		private void CheckNewName(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new BenchException("A preset group name must not be empty.");
			}
			if (this.Find(name) != null)
			{
				throw DuplicateName(name);
			}
		}

		/// <summary>
		/// The "group name in use" error.
		/// </summary>
		private static NlsException DuplicateName(string name)
		{
			return new DuplicateOnhandSetupListNameException(name);
		}
	}
}
