/*
 * Exception type with only a parameterless constructor, carrying no message or data of its own.
 */
using System;
using System.Windows.Forms.VisualStyles;
using NativeInterop;
using DeviceInfoUI;
using Microsoft.Practices.ServiceLocation;
namespace bc
{
	internal class ImportCancelledException_t : Exception
	{
		public ImportCancelledException_t()
		{
		}
	}
}
