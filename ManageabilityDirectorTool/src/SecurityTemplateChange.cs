using ManageabilityStack;

namespace ManageabilityDirectorTool
{
	/// <summary>
	/// Summary description for SecurityTemplateChange.
	/// </summary>
	public interface SecurityTemplateChange
	{
		/// <summary>
		/// Each implementation applies one change to the given system and reports the result as an
		/// AmtCallStatus.
		/// </summary>
		AmtCallStatus PerformAction(MainForm form, AmtSystem system);
	}
}
