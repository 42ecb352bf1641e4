// Stand-in for the managed device's user consent (opt-in) state: the level it requires and its control mode come
// from the device's <UserConsent required="..." controlMode="..."/> element; the session and the code it shows
// on its screen are kept in memory.
using System;
using System.Xml;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        private static Random consentRandom = new Random();
        private ConsentState consent;

        /// <summary>
        /// The device's user consent state.
        /// </summary>
        public class ConsentState
        {
            public AmtUserConsent.OptInRequiredValues Required;
            public AmtUserConsent.ControlModes ControlMode;
            public AmtUserConsent.OptInStates State;

            /// <summary>
            /// The six digits the device's screen shows while a request waits, else null.
            /// </summary>
            public string Code;

            public int SpriteMonitor;

            public ConsentState Clone()
            {
                return (ConsentState)MemberwiseClone();
            }
        }

        /// <summary>
        /// The consent state, read from the device file on first use.
        /// </summary>
        public ConsentState Consent
        {
            get
            {
                lock (this)
                {
                    if (consent == null)
                    {
                        consent = new ConsentState();
                        XmlElement e = Child("UserConsent");
                        if (e != null && e.HasAttribute("required")) consent.Required = (AmtUserConsent.OptInRequiredValues)Enum.Parse(typeof(AmtUserConsent.OptInRequiredValues), e.GetAttribute("required"));
                        if (e != null && e.HasAttribute("controlMode")) consent.ControlMode = (AmtUserConsent.ControlModes)Enum.Parse(typeof(AmtUserConsent.ControlModes), e.GetAttribute("controlMode"));
                    }
                    return consent;
                }
            }
        }

        internal static string NewConsentCode()
        {
            string code;
            lock (consentRandom) code = consentRandom.Next(1000000).ToString("D6");
            // What the device's screen would show, for a person trying the stand-in.
            AmtDebugForm.LogEvent(null, AmtDebugForm.EventType.Info, "Device shows user consent code " + code);
            return code;
        }

        /// <summary>
        /// Restarts the device: a consent request or a granted session does not survive it.
        /// </summary>
        public void Reboot()
        {
            ConsentState c = Consent;
            lock (c)
            {
                c.State = AmtUserConsent.OptInStates.No_Opt_In_Session_Active;
                c.Code = null;
            }
        }
    }
}
