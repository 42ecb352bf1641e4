// Stand-in for the stack library's managed system: whether it is the local computer.
namespace ManageabilityStack
{
    public partial class AmtSystem
    {
        /// <summary>
        /// True for the entry of the local computer.
        /// </summary>
        public bool MyComputer { get; set; }
    }
}
