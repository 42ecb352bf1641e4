// Stand-in for the stack library's user consent (opt-in) service of a managed system: it reads and changes the
// consent state that the in-process device of AmtDevice.UserConsent.cs keeps.
using System;

namespace ManageabilityStack
{
    /// <summary>
    /// User consent of a managed system: the level the device requires, its control mode and the opt-in session.
    /// The values read are cached until ClearCache or a change.
    /// </summary>
    public class AmtUserConsent
    {
        public enum OptInStates { No_Opt_In_Session_Active, Opt_In_Session_Requested, Opt_In_Session_Waiting, Opt_In_Session_Active, KVM_Opt_In_Session_Active }

        /// <summary>
        /// Levels rise with the consent needed (callers compare them).
        /// </summary>
        public enum OptInRequiredValues { NoneNecessary, KVM, All }

        public enum ControlModes { ClientControl, AdminControl }

        private AmtSystem system;
        private AmtDevice.ConsentState cache;

        public AmtUserConsent(AmtSystem system)
        {
            this.system = system;
        }

        public OptInRequiredValues? OptInRequired { get { AmtDevice.ConsentState c = Read(); return c == null ? (OptInRequiredValues?)null : c.Required; } }

        public OptInStates? OptInState { get { AmtDevice.ConsentState c = Read(); return c == null ? (OptInStates?)null : c.State; } }

        public ControlModes? CurrentControlMode { get { AmtDevice.ConsentState c = Read(); return c == null ? (ControlModes?)null : c.ControlMode; } }

        /// <summary>
        /// Asks the device to show a fresh consent code on its screen.
        /// </summary>
        public void StartOptIn()
        {
            Change(c =>
            {
                if (c.State != OptInStates.No_Opt_In_Session_Active) return false;
                c.Code = AmtDevice.NewConsentCode();
                c.State = OptInStates.Opt_In_Session_Waiting;
                return true;
            });
        }

        /// <summary>
        /// Ends a pending request or releases granted consent.
        /// </summary>
        public bool CancelOptIn()
        {
            return Change(c =>
            {
                c.Code = null;
                c.State = OptInStates.No_Opt_In_Session_Active;
                return true;
            });
        }

        /// <summary>
        /// Sends the code that the user read on the device's screen; true when it grants consent.
        /// </summary>
        public bool SendUserCode(uint code)
        {
            return Change(c =>
            {
                if (c.State != OptInStates.Opt_In_Session_Waiting || c.Code == null || uint.Parse(c.Code) != code) return false;
                c.Code = null;
                c.State = OptInStates.Opt_In_Session_Active;
                return true;
            });
        }

        /// <summary>
        /// Moves the device's consent code to its other monitor.
        /// </summary>
        public void SwitchSpriteMonitor()
        {
            Change(c => { c.SpriteMonitor = 1 - c.SpriteMonitor; return true; });
        }

        public void ClearCache()
        {
            lock (this) cache = null;
        }

        /// <summary>
        /// A copy of the device's consent state, from the cache or the device; null while disconnected.
        /// </summary>
        private AmtDevice.ConsentState Read()
        {
            lock (this)
            {
                AmtDevice d = system.Device;
                if (d == null) return null;
                if (cache == null)
                {
                    AmtDevice.ConsentState c = d.Consent;
                    lock (c) cache = c.Clone();
                }
                return cache;
            }
        }

        private bool Change(Func<AmtDevice.ConsentState, bool> change)
        {
            lock (this)
            {
                cache = null;
                AmtDevice d = system.Device;
                if (d == null) return false;
                AmtDevice.ConsentState c = d.Consent;
                lock (c) return change(c);
            }
        }
    }
}
