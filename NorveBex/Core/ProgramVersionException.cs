using System;
using System.Windows.Forms;
using System.Security;



namespace NorveBex.Core
{
	/// <include file="../Documentations/Core/NorveBex.Core.c_Common.ProgramVersionException.xml" path='docs/member[@name="ProgramVersionException"]/*'/>
	public class ProgramVersionException : NorveBexException 
	{
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.ProgramVersionException.xml" path='docs/member[@name="ProgramVersionException.ProgramVersionException"]/*'/>
		public ProgramVersionException(string message) :
			base(message) 
		{
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.ProgramVersionException.xml" path='docs/member[@name="ProgramVersionException.ProgramVersionException2"]/*'/>
		public ProgramVersionException(string message, Exception innerException) :
			base(message, innerException) 
		{
		}
	}
}
