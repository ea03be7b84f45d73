/*
 * Event data that carries a Tag payload, a Context string and a Cancel flag.
 */
using System;

namespace nortenia.Editor.Configuration.formWpf
{
	public class AddEventArgs : EventArgs
	{
		public object Tag { get; set; }
		public bool Cancel { get; set; }
		public string Context {get; set;}

	}
}
