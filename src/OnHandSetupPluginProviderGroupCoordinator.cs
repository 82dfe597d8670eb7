/*
 * Connects a group of plug-in providers to a two-pane panel, with a preset-group combo box on the
 * left and a provider list on the right. The combo box reaches this class through a
 * DescriptorProxy, so choosing a preset calls SetGroupListValue, which stores it and reloads the
 * list from providerGroup.Enumerate. When the panel raises Refleshed, Reflesh checks whether the
 * stored preset is still in PresetGroups and either updates both views or falls back to the first
 * preset. Selection changes in the list are passed on as this class's SelectedChanged.
 * selectedPreset and selectedPresetAutoRef always change together, so the AutoRef wraps the
 * current preset.
 */
using System;

using Agilent.B1500.InterOpModels;
using Agilent.B1500.DataModels;
using Agilent.B1500.Scripting.Operation;
using Agilent.B1500.Scripting.Program.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// Provider group coordinator for OnHand setup
	/// </summary>
	public class OnHandSetupPluginProviderGroupCoordinator : SingleAutoRefHolder, IProgramComponentProviderGroupCoordinator, IObjectGuiMediator, IItemizing, IMessaging
	{
		/// <summary>
		/// The group being coordinated, also passed to the base class; its PresetGroups feeds the
		/// combo box and its Enumerate feeds the list.
		/// </summary>
		IOnhandSetupPluginProviderGroup		providerGroup;
		/// <summary>
		/// Currently chosen preset group, or null when PresetGroups is empty.
		/// </summary>
		IDescriptor							selectedPreset;
		AutoRef								selectedPresetAutoRef;
		OnHandSetupPluginProviderGroupUI	gui;
		
	
		ProgramComponentProviderListCoordinator		listCoord;

		/// <summary>
		/// Backing delegate for SelectedChanged. The constructor adds the empty Fallback handler,
		/// so listCoord_SelectedChanged can raise it without a null check.
		/// </summary>
		event EventHandler							onSelectedChanged;

		public OnHandSetupPluginProviderGroupCoordinator(IOnhandSetupPluginProviderGroup providerGroup) : base(providerGroup)
		{
			// Throws ArgumentNullException for a null group.
			AssertNotNull(providerGroup);

			this.providerGroup			= providerGroup;
			selectedPreset				= GetDefaultPreset(this.providerGroup.PresetGroups);
			selectedPresetAutoRef		= new AutoRef(selectedPreset);

			gui							= new OnHandSetupPluginProviderGroupUI();
            
			gui.Refleshed += new EventHandler(gui_Refleshed);
			// Wiring the combo box to the three private methods lets it read the selected preset,
			// write a new one and list the candidates; the two null arguments give no handler for
			// those proxy slots.
			gui.GroupCoordinator.Proxy	= new DescriptorProxy(
								new DescriptorProxy.SetValueMethod(SetGroupListValue),
								new DescriptorProxy.GetValueMethod(GetGroupListValue),
								null, null,
								new DescriptorProxy.EnumeratingMethod(GetGroupListCandidates)
								);

			// The list is first filled from the default preset chosen above, so its contents match
			// selectedPreset from the start.
			listCoord					= new ProgramComponentProviderListCoordinator(this.providerGroup.Enumerate(selectedPreset), gui.ListUI);
			listCoord.SelectedChanged	+= new EventHandler(listCoord_SelectedChanged);

			onSelectedChanged			+= new EventHandler(Fallback);
		}

		/// <summary>
		/// Delegates to the list coordinator; this class keeps no selection of its own.
		/// </summary>
		public IProgramComponentProvider SelectedItem
		{
			get
			{
				return this.listCoord.SelectedItem;
			}
		}
        
		public event EventHandler SelectedChanged
		{
			add
			{
				this.onSelectedChanged += value;
			}
			remove
			{
				this.onSelectedChanged -= value;
			}
		}

		/// <summary>
		/// Both explicit Target implementations return the same provider group, typed for each
		/// interface.
		/// </summary>
		object IObjectGuiMediator.Target
		{
			get
			{
				return this.Target;
			}
		}

		IProgramComponentProviderGroup IProgramComponentProviderGroupCoordinator.Target
		{
			get
			{
				return this.Target;
			}
		}

		/// <summary>
		/// OnHandSetupProviderGroup that is the base of this coordinator
		/// </summary>
		public IOnhandSetupPluginProviderGroup Target
		{
			get
			{
				return this.providerGroup;
			}
		}
		
		System.Windows.Forms.Control IObjectGuiMediator.Gui
		{
			get
			{
				return this.Gui;
			}
		}

		IProgramComponentProviderGroupUI IProgramComponentProviderGroupCoordinator.Gui
		{
			get
			{
				return this.Gui;
			}
		}

		/// <summary>
		/// OnHandSetupPluginProviderGroupUI that is managed with this coordinator
		/// </summary>
		public OnHandSetupPluginProviderGroupUI Gui
		{
			get
			{
				return this.gui;
			}
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.gui.GroupCoordinator.Itemizer	= itemizer;
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.gui.GroupCoordinator.Messenger	= messenger;
		}

		/// <summary>
		/// Runs each time the panel raises Refleshed. If selectedPreset is still one of
		/// PresetGroups, it re-asserts the combo box and updates the list in place. Otherwise it
		/// picks the first preset (or null), renews the AutoRef and replaces the list. For example,
		/// if PresetGroups now holds new instances, the old reference fails IsValid and the
		/// selection snaps back to index 0.
		/// </summary>
		private void Reflesh()
		{
			System.Windows.Forms.Cursor currentCursor   = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current			= System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				if (IsValid(this.selectedPreset))
				{
					this.UpdateGroupCoordinator();
					this.listCoord.UpdateProgramComponentProviders(this.providerGroup.Enumerate(this.selectedPreset));
				}
				else
				{
					this.RenewSelectedPresetAutoRef(this.selectedPreset = GetDefaultPreset(this.providerGroup.PresetGroups));
					this.UpdateGroupCoordinator();
					this.listCoord.SetProgramComponentProviders(this.providerGroup.Enumerate(this.selectedPreset));
				}
			}
			finally
			{
				// Restored in finally, so an exception while enumerating cannot leave the wait
				// cursor showing.
				System.Windows.Forms.Cursor.Current	= currentCursor;
			}
		}

		/// <summary>
		/// Signals through the proxy's manipulation interface that both the candidate set and the
		/// value have changed.
		/// </summary>
		private void UpdateGroupCoordinator()
		{
			((IDescriptorProxyManip)this.gui.GroupCoordinator.Proxy).AssertCandidatesChange();
			((IDescriptorProxyManip)this.gui.GroupCoordinator.Proxy).AssertValueChange();
		}

		/// <summary>
		/// Linear scan of PresetGroups by reference. The AutoRef in the using block is disposed on
		/// both the found and the not-found exit.
		/// </summary>
		private bool IsValid(IDescriptor selectedPreset)
		{
			IDescriptorSet  candidateSet    = this.providerGroup.PresetGroups;

			using(new AutoRef(candidateSet))
			{
				for(int index = 0, count = candidateSet.Count; index < count; index ++)
				{
					// because of DescriptorSet restricts its member to be unique,
					// we can use ReferenceEquals() instead of Equals().
					if (ReferenceEquals(candidateSet[index], selectedPreset)) return true;
				}

				return false;
			}
		}

		/// <summary>
		/// This method checks presetGroup if it is appropriate group for this coordinator.
		/// presetGroup must be member of the owner group's PresetGroups.
		/// </summary>
		/// <param name="presetGroup">preset group candidate</param>
		private void SetGroupListValue(IDescriptor presetGroup)
		{
			System.Windows.Forms.Cursor currentCursor   = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current			= System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				// The assignment inside the call updates the field and renews the AutoRef in one
				// step; the list is then rebuilt for the new preset.
				this.RenewSelectedPresetAutoRef(this.selectedPreset = presetGroup);
				this.listCoord.SetProgramComponentProviders(this.providerGroup.Enumerate(this.selectedPreset));
			}
			finally
			{
				System.Windows.Forms.Cursor.Current	= currentCursor;
			}
		}

		private IDescriptor GetGroupListValue()
		{
			return this.selectedPreset;
		}

		private IDescriptorSet GetGroupListCandidates()
		{
			return this.providerGroup.PresetGroups;
		}

		private void gui_Refleshed(object sender, EventArgs e)
		{
			this.Reflesh();
		}

		private void listCoord_SelectedChanged(object sender, EventArgs e)
		{
			this.onSelectedChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// The new AutoRef is made before the old one is disposed, so selectedPresetAutoRef never
		/// refers to a disposed holder.
		/// </summary>
		private void RenewSelectedPresetAutoRef(object obj)
		{
			AutoRef previous = this.selectedPresetAutoRef;
			
			this.selectedPresetAutoRef	= new AutoRef(obj);

			previous.Dispose();
		}

		/// <summary>
		/// Takes the first element as the default. A set of three presets yields descriptorSet[0];
		/// an empty set yields null, which is then passed to Enumerate.
		/// </summary>
		private static IDescriptor GetDefaultPreset(IDescriptorSet descriptorSet)
		{
			if (descriptorSet.Count <= 0)
			{
				return null;
			}
			else
			{
				return descriptorSet[0];
			}
		}

		private static void AssertNotNull(object obj)
		{
			if (obj == null)
			{
				throw new System.ArgumentNullException();
			}
		}

		private static void Fallback(object sender, EventArgs args)
		{
		}
	}
}
