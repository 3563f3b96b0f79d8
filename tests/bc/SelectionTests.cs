extern alias bcapp;
using System;
using System.Collections.Generic;
using Xunit;

namespace Tests.bc {
	public class SelectionTests {
		[Fact]
		public void SelectingARegisteredGroupMakesItTheSelectedOneAndTellsListenersOnce() {
			bcapp::bc.GroupTag_t vGroup = new bcapp::bc.GroupTag_t("Selection test");
			bcapp::Module1.GetDisplayGroupManager().AddDisplayGroup(vGroup, false);
			bcapp::bc.Selection_t vSelection = bcapp::Module1.GetSelection();
			bcapp::bc.DisplayGroup_t vWas = vSelection.SelectedDisplayGroup();
			List<string> vHeard = new List<string>();
			bcapp::bc.SelectionEventHandler_t vBefore = () => vHeard.Add("before");
			bcapp::bc.SelectionEventHandler_t vAfter = () => vHeard.Add("after");
			vSelection.Events().BeforeSelectionChanged += vBefore;
			vSelection.Events().SelectionChanged += vAfter;
			try {
				vSelection.SelectDisplayGroup(vGroup.Id);
				Assert.Same(vGroup, vSelection.SelectedDisplayGroup());
				Assert.Equal(new[] { "before", "after" }, vHeard);

				// The same group again, or an id no group has, changes nothing.
				vSelection.SelectDisplayGroup(vGroup.Id);
				vSelection.SelectDisplayGroup(Guid.NewGuid());
				Assert.Same(vGroup, vSelection.SelectedDisplayGroup());
				Assert.Equal(2, vHeard.Count);
			}
			finally {
				vSelection.Events().BeforeSelectionChanged -= vBefore;
				vSelection.Events().SelectionChanged -= vAfter;
				// The group selected before selected again and this one gone: a later test can make data in the selected group.
				if (vWas != null) {
					vSelection.SelectDisplayGroup(vWas.Id);
				}
				bcapp::Module1.GetDisplayGroupManager().RemoveDisplayGroup(vGroup);
			}
		}
	}
}
