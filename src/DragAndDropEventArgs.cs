/*
 * An event payload recording a dragged object with its source and target index. It is read-only
 * after construction. The constructor stores the values as given, with no null or range checks.
 */
using System;

namespace Agilent.B1500.Test.Operation
	{
	public class DragAndDropEventArgs : EventArgs
		{
		private object source;
		private int sourceIndex;
		private int targetIndex;

		public DragAndDropEventArgs(object source, int sourceIndex, int targetIndex)
			{
			this.source = source;
			this.sourceIndex = sourceIndex;
			this.targetIndex = targetIndex;
			}

		public object Source
			{
			get
				{
				return this.source;
				}
			}

		public int SourceIndex
			{
			get
				{
				return this.sourceIndex;
				}
			}

		public int TargetIndex
			{
			get
				{
				return this.targetIndex;
				}
			}
		}
	}
