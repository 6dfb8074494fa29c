using System;
using System.Windows.Forms;

namespace TetraViewer {
	///<summary>
	///Class of FileDropEventArgs.
	///</summary>
	public class FileDropEventArgs : EventArgs {
		///<summary>File name Dropped.</summary>
		public String FileName;
	}
}
