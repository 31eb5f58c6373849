/*
 * Carries one progress report for a batch: the item's position, the total count, the file and
 * whether the batch is complete; only Cancel can be changed after construction.
 */
namespace quaveria.zenbeLia.ListBox
{
	public class ProgressEventArgs
	{
		public int Item { get { return item; } }
		public int Count { get { return count; } }
		public string File { get { return file; } }
		public bool Cancel { get { return cancel; } set { cancel=value; } }
		public bool Complete { get { return complete; } }

		private int item=0;
		private int count=0;
		private bool complete=false;
		private string file="";
		private bool cancel=false;
		
		public ProgressEventArgs(int item, int count, string file, bool complete)
		{
			this.item=item;
			this.count=count;
			this.file=file;
			this.complete=complete;
		}
		
	}
}
