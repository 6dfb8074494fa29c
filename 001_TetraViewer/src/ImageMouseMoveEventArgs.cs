using System;
using System.Windows.Forms;
using System.Drawing;

namespace TetraViewer {
	///<summary>
	///Class of ImageMouseMove EventArgs.
	///</summary>
	public class ImageMouseMoveEventArgs : EventArgs {
		///<summary>MouseButtons of Mousemove.</summary>
		public MouseButtons Button;
		///<summary>Movement distance of MouseDrag</summary>
		public Point Distance;
	}
}
