/*
 * Works out and caches the application's licensing state for the main serial and for the separate
 * Jump serial, and shows the registration dialogs and messages tied to that state. A static
 * constructor builds a product descriptor, sets the upgrade baseline and fills an in-memory list
 * of rejected serials before any check runs. `CheckRegistration` and `CheckRegistrationJump` reset
 * their cached flags, then parse the serial stored in the options and match it against a product.
 * From that they fill the trial, subscription and expiration fields that the public properties
 * read. The registered flags are nullable so that the first read of `IsRegisteredEnterprise` or
 * `IsRegisteredJump` runs the check lazily. Dialog helpers change the options and then re-run the
 * checks so the cached state follows the new serial.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Licenses;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Business.Security;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Static facade over `License` and `OptionManager`: the state lives in static fields, so every
    /// caller shares one view of the registration, and a check run anywhere changes what all the
    /// properties report.
    /// </summary>
    public static class RegistrationManager
    {
        /// <summary>
        /// Registry value names written by `SaveStandardRegistration` under the install path;
        /// `RegisteredStandardEmail` reads the email value back when the options hold none.
        /// </summary>
        public const string RegistryRegistrationDate = "RegistrationDate";
        public const string RegistryRegistrationEmail = "RegistrationEmail";
        public const string RegistryRegistrationTag = "RegistrationTag";

	      /// <summary>
	      /// Runs once before the first member is used. The descriptor must exist before
	      /// `MatchLicenses` runs, and the baseline and rejected-serial list must be filled before
	      /// any expiration or blacklist check. The `blackList` field initializer runs before this
	      /// body, so `AddToBlackList` always finds a list to add to.
	      /// </summary>
	      static RegistrationManager()
        {
            remoteDesktopManagerDescriptor = new RemoteDesktopManagerDescriptor() ;
            SetData();
            BlackList();
            BlackListOnline();
        }

        /// <summary>
        /// Full edition name for display; free edition takes precedence over enterprise, and
        /// anything else is reported as the standard edition.
        /// </summary>
        public static string CurrentEditionLabel
        {
            get
            {
              if (IsFreeEdition)
              {
                  return BusinessResources.FreeEdition;
              }
              else if (IsEnterpriseEdition)
              {
                  return BusinessResources.EnterpriseEdition;
              }
              return BusinessResources.StandardEdition;
            }
        }

        /// <summary>
        /// Same decision as `CurrentEditionLabel`, but for enterprise and standard it returns the
        /// shorter resource strings.
        /// </summary>
        public static string CurrentLabel
        {
            get
            {
              if (IsFreeEdition)
              {
                  return BusinessResources.FreeEdition;
              }
              else if (IsEnterpriseEdition)
              {
                  return BusinessResources.Enterprise;
              }
              return BusinessResources.Standard;
            }
        }

        public static string EnterpriseLabel
        {
            get
            {
                return BusinessResources.Enterprise;
            }
        }

        /// <summary>
        /// Serials rejected by `IsBlackListed`; it is filled only in the static constructor and
        /// read by every serial check.
        /// </summary>
        private static readonly List<BlackListedSerial> blackList = new List<BlackListedSerial>();
        /// <summary>
        /// Descriptor used by `MatchLicenses` as a second product to accept when running as the
        /// vault or the free edition.
        /// </summary>
        private static readonly RemoteDesktopManagerDescriptor remoteDesktopManagerDescriptor;
        /// <summary>
        /// Lower bound for a license's upgrade end: licenses whose registration date plus 13 months
        /// falls before it are treated as valid only for older versions.
        /// </summary>
        private static DateTime freeUpgradeBaseline;
        /// <summary>
        /// Null means the main serial has not been checked yet; `IsRegisteredEnterprise` runs
        /// `CheckRegistration` when it sees null.
        /// </summary>
        private static bool? isRegistered;
        /// <summary>
        /// Same lazy-check marker as `isRegistered`, but for the Jump serial and
        /// `CheckRegistrationJump`.
        /// </summary>
        private static bool? isRegisteredJump;
        private static bool isTrial;
        private static bool isTrialJump;
        private static DateTime trialExpiration;
        private static DateTime trialJumpExpiration;
        /// <summary>
        /// Set only for non-trial licenses that pass matching; stays null for trials and for
        /// serials that fail early.
        /// </summary>
        private static DateTime? upgradeExpiration;
        private static DateTime? upgradeJumpExpiration;

        /// <summary>
        /// Wraps a single serial in its own entry with an empty comment; `IsBlackListed` only looks
        /// at the `Serials` array, so the comment and date play no part in matching.
        /// </summary>
        private static void AddToBlackList(string date, string serial)
        {
            blackList.Add(new BlackListedSerial(string.Empty, date, new [] { serial }));
        }

        private static void BlackList()
        {
        }

        /// <summary>
        /// Sets the fixed free-upgrade baseline and turns on the beta flag; runs from the static
        /// constructor before any registration check.
        /// </summary>
        private static void SetData()
        {
            freeUpgradeBaseline = new DateTime (2014, 9, 1);
            IsBeta = true;
        }
        
        /// <summary>
        /// Loads the fixed list of rejected serials. Matching in `IsBlackListed` ignores case, so
        /// each entry also rejects the same serial typed in another case.
        /// </summary>
        private static void BlackListOnline()
        {
            AddToBlackList("CRM", "012WN-DCU2R-CGNX4-UEHTU-UA5Q0");
            AddToBlackList("CRM", "012WR-Y7OAP-LHVJI-0SOVL-UHAQ0");
            AddToBlackList("CRM", "012WR-Y9WSW-HUFQW-G8R9U-PJC60");
            AddToBlackList("CRM", "013AS-D2BPL-XDRAE-HVS6T-6JM71");
            AddToBlackList("CRM", "013AW-XYYJL-F263D-TAV4P-6J4C1");
            AddToBlackList("CRM", "013B2-JXQT0-DRFCV-5HOBV-VAXM1");
            AddToBlackList("CRM", "013B2-JYV9E-UTATM-UU4US-6CH71");
            AddToBlackList("CRM", "013B2-K0FYM-4CQ2U-K8FYK-WHA21");
            AddToBlackList("CRM", "013B2-K0FYM-4CQ2U-MG0C1-501H1");
            AddToBlackList("CRM", "013B2-K0FYM-4CQ2U-ND0XS-SUQH1");
            AddToBlackList("CRM", "013O2-XRTIO-H4UU8-HNCFM-GI6I2");
            AddToBlackList("CRM", "013OC-5O9M2-WIIX6-LOLOD-6KPS2");
            AddToBlackList("CRM", "0142C-JIW1Y-9EENL-OKSWJ-CHFT3");
            AddToBlackList("CRM", "0142C-L1UQF-5WC1G-Q6B27-7WQJ3");
            AddToBlackList("CRM", "0142H-5ISE5-MFCO2-X0RR4-AIK43");
            AddToBlackList("CRM", "0142H-5JDGY-XOYN9-OGYHA-V7JE3");
            AddToBlackList("CRM", "0142H-71RG8-LOGRS-BILOE-RX9E3");
            AddToBlackList("CRM", "0142L-QE7OX-7Q79T-7S95I-2XR93");
            AddToBlackList("CRM", "0142L-QE7OX-7Q79V-UKPKF-DWXO3");
            AddToBlackList("CRM", "0142L-QERF5-G9MI1-W5XJI-K8CY3");
            AddToBlackList("CRM", "0142L-QERFT-IDVCU-IAFSC-VE6J3");
            AddToBlackList("CRM", "0142L-QGG85-43QH2-DTY53-76PT3");
            AddToBlackList("CRM", "0142L-QHL16-NVSOW-245HG-V4H93");
            AddToBlackList("CRM", "014FM-6QSTA-G50DF-QWCW5-TOK54");
            AddToBlackList("CRM", "014FQ-Q9VA2-HG38B-BYXE9-NV054");
            AddToBlackList("CRM", "014FV-C5A88-00Q33-JOO69-E45U4");
            AddToBlackList("CRM", "014FV-C83T9-7MW9N-I2MIV-3AKU4");
            AddToBlackList("CRM", "014FV-C8NJG-G6CHY-XGHH1-FJ5U4");
            AddToBlackList("CRM", "014G0-X7FSU-EVLRN-NWMKF-XTYF4");
            AddToBlackList("CRM", "014T1-BYTCW-RNQKB-Q629B-SGA65");
            AddToBlackList("CRM", "014T5-WUS1A-IQTNB-JASJK-N84G5");
            AddToBlackList("CRM", "014T5-WVCR6-NG74M-WKHL4-N6315");
            AddToBlackList("CRM", "014TJ-PR4MF-Y27J4-T1PIX-HTRA4");
            AddToBlackList("CRM", "014TJ-PR4MI-EH8VH-V2WXK-OXQK4");
            AddToBlackList("CRM", "014TJ-PR4N7-GKBBB-EDR9U-VKVK4");
            AddToBlackList("CRM", "0157A-WPVVV-IMYTD-881FD-RRVM6");
            AddToBlackList("CRM", "0157F-IKQ45-SYHYR-V13M1-SR326");
            AddToBlackList("CRM", "0157F-ILUJK-B1DGO-QN1X0-DBRC6");
            AddToBlackList("CRM", "0157F-IMYYY-S38X3-RW43A-1V9H6");
            AddToBlackList("CRM", "0157F-IMYYY-S38X3-U4NFP-9E0W6");
            AddToBlackList("CRM", "0157F-IP8US-R6YVG-38IKP-B7S26");
            AddToBlackList("CRM", "0157X-UV74M-KVW2P-C8YVL-ODF65");
            AddToBlackList("CRM", "0157X-UV74P-1BXF3-EA7B8-VHEG5");
            AddToBlackList("CRM", "0157X-UV75E-3F0TV-WL1MJ-34JG5");
            AddToBlackList("CRM", "015KF-WFDJ2-5UDPG-OGJBG-GVU87");
            AddToBlackList("CRM", "015KF-WFX99-EDSXX-CSN0Q-R4087");
            AddToBlackList("CRM", "015KK-IBVWM-5GW1T-D5294-OAIS7");
            AddToBlackList("CRM", "015KK-ID1D1-MIRIM-E88BI-9XHD7");
            AddToBlackList("CRM", "015KK-IDL38-V27QS-TMDN2-K3KX7");
            AddToBlackList("CRM", "015KK-JXSO7-YO3OJ-LEN76-UDS37");
            AddToBlackList("CRM", "015KP-4BSMF-L91SE-TD9S2-AYP87");
            AddToBlackList("CRM", "015KP-4DHS2-BTCI5-IKEO8-R5IS7");
            AddToBlackList("CRM", "015XP-I4QVP-7JLSY-6CM8D-YDNT8");
            AddToBlackList("CRM", "015XP-I5BLW-G322H-36YCH-Q3D48");
            AddToBlackList("CRM", "015XU-43J64-69V3T-8D9NY-NI2E8");
            AddToBlackList("CRM", "015XU-46WHC-MFHIL-R4NLE-UN2E8");
            AddToBlackList("CRM", "016C4-QET9N-T6383-8WRRS-2GWF9");
            AddToBlackList("CRM", "016C9-ATIE7-EBJN8-PIAXH-IIN59");
            AddToBlackList("CRM", "016C9-ATIE7-EBJN8-RPUAW-Q1EK9");
            AddToBlackList("CRM", "116PE-AKO7N-PSXPA-8XW00-U0RG0");
            AddToBlackList("CRM", "116PE-AMX3H-OWONL-AQT29-434L0");
            AddToBlackList("CRM", "116PI-VIC1N-7HCIJ-QYGN9-RM3V0");
            AddToBlackList("CRM", "116PI-VK179-X2N8A-D21K8-CEG10");
            AddToBlackList("CRM", "1173J-ACYGJ-JD88Y-TUNVF-XISW1");
            AddToBlackList("CRM", "1173N-VA2KB-RI6SS-YD5SG-KGNW1");
            AddToBlackList("CRM", "1173N-WUA5L-N4U4T-YLY1W-JFG21");
            AddToBlackList("CRM", "1173N-WUTUS-VNAD6-GSGNB-DYMH1");
            AddToBlackList("CRM", "1173S-H9EJW-YQVBW-YBP1O-HPQR1");
            AddToBlackList("CRM", "1173S-H9YA5-8ABK4-B7G36-F5G21");
            AddToBlackList("CRM", "1173S-HAJ0C-GSQSC-3PC67-2NPC1");
            AddToBlackList("CRM", "1173S-HB3PJ-PC71W-GANG8-YCVR1");
            AddToBlackList("CRM", "1173S-HC86N-3JYQD-WX7J9-XJBR1");
            AddToBlackList("CRM", "117GS-V1S40-CJ145-QHJPC-9VUD2");
            AddToBlackList("CRM", "117GS-V2WJE-TKVKO-X0NN0-PB5D2");
            AddToBlackList("CRM", "117GS-V3H9M-34BT1-HEEI6-RELS2");
            AddToBlackList("CRM", "117GX-H3DYF-IVGKD-04U5T-NHV32");
            AddToBlackList("CRM", "117H3-2XRWL-1G4F9-0LTQ5-HUX82");
            AddToBlackList("CRM", "117H3-2YWD0-IHYVP-PK386-YBXX2");
            AddToBlackList("CRM", "117U3-IBE1X-9TWIU-JPXHS-9LQ43");
            AddToBlackList("CRM", "117U3-IBXR5-IDCR8-CNHGG-JRCJ3");
            AddToBlackList("CRM", "117U8-2SVEU-YVDEJ-DD3YH-JBIY3");
            AddToBlackList("CRM", "117U8-2TGHP-B60DQ-4TAOO-50I93");
            AddToBlackList("CRM", "117UC-NOUFU-SPN8I-CI9QV-T1BT3");
            AddToBlackList("CRM", "117UC-NQJ8U-GJR7I-T7ACG-FYOO3");
            AddToBlackList("CRM", "1188M-9ESIQ-3XBK6-1AXKX-ESG54");
            AddToBlackList("CRM", "1188M-9FD8X-CGQSH-IG7EH-LQB54");
            AddToBlackList("CRM", "1188M-9FD8X-CGQSQ-C4E58-35AF4");
            AddToBlackList("CRM", "1188M-9FWY5-L071U-7TP04-H2154");
            AddToBlackList("CRM", "1188M-9GHOC-TIMAE-EJ5YF-UV7K4");
            AddToBlackList("CRM", "1188M-9H21X-0AURK-GQ0Y7-9UHK4");
            AddToBlackList("CRM", "1188V-GHYVY-DW0QW-T0BLC-BO9P4");
            AddToBlackList("CRM", "118LM-N9FXM-FT7AT-TQEAD-2X8B5");
            AddToBlackList("CRM", "118LR-9AH3U-DN7IT-EVGDT-6A2L5");
            AddToBlackList("CRM", "118LR-ARV34-1MOND-3OMO5-L2EQ5");
            AddToBlackList("CRM", "11906-FUT4V-6FIP9-BDETF-2K1W6");
            AddToBlackList("CRM", "11906-FVXKA-NHE76-70D5D-M4Q76");
            AddToBlackList("CRM", "11906-FX30P-5J9NK-AGYN3-I6YR6");
            AddToBlackList("CRM", "119DB-FQHP0-G5ENW-OY86M-FIOS7");
            AddToBlackList("CRM", "119DG-1LVN5-XP2IV-9PL0F-JRO37");
            AddToBlackList("CRM", "119DG-1NKSR-OAD8L-XWPVM-0XHN7");
            AddToBlackList("CRM", "119QL-2YEHB-MV0DH-YJL0H-657O8");
            AddToBlackList("CRM", "119QP-MBTQ1-8WPUC-LFV2V-PBMO8");
            AddToBlackList("CRM", "119QP-MEMYF-DSPB3-JXDP8-H7G98");
            AddToBlackList("CRM", "11A50-841OP-I955H-GHB23-16T59");
            AddToBlackList("CRM", "11A50-84LEW-QRKDP-5UM5U-RBM09");
            AddToBlackList("CRM", "11A50-84LEW-QRKDP-836IA-YTDF9");
            AddToBlackList("CRM", "11A50-84LEW-QRKDP-90753-NP3F9");
            AddToBlackList("CRM", "21AI0-LUASD-DYEG9-Y9VHU-E5H10");
            AddToBlackList("CRM", "21AI0-LVYY0-4JP63-3AILW-BCIG0");
            AddToBlackList("CRM", "21AI0-LWJO7-D35EE-MO9H3-DFYV0");
            AddToBlackList("CRM", "21AI5-7TMRY-L83Y8-R6QE4-0DTV0");
            AddToBlackList("CRM", "21AI5-9FF3G-PD7IL-BDART-PGE60");
            AddToBlackList("CRM", "21AI9-SSF2D-JXD91-7BRUN-1F2Q0");
            AddToBlackList("CRM", "21AI9-SU3UD-7RH7U-BXEOM-859V0");
            AddToBlackList("CRM", "21AIJ-0TWMM-72XGL-B53Q3-C52Q0");
            AddToBlackList("CRM", "21AV5-N64GW-CK1L3-J76K3-NG2R1");
            AddToBlackList("CRM", "21AVA-7O6WO-DV4G9-C6RRG-T62R1");
            AddToBlackList("CRM", "21AVE-SMXTG-9U6YW-IMXXE-5CW21");
            AddToBlackList("CRM", "21AVE-U5WVJ-94B3M-W5RUO-MRLC1");
            AddToBlackList("CRM", "21AVJ-ELQGH-BBN0G-G6JQ4-XHLC1");
            AddToBlackList("CRM", "21B9O-EE1Q2-3KM04-MBGKY-FKMS2");
            AddToBlackList("CRM", "21B9T-09FNI-MFKDX-5BUCJ-8XHS2");
            AddToBlackList("CRM", "21B9T-0CSYR-3L6ST-J3NNB-ADHS2");
            AddToBlackList("CRM", "21B9X-MU4NQ-WTWJ2-UWAUC-7IHS2");
            AddToBlackList("CRM", "21B9X-MU4NT-7CSOO-T5JLH-BNW32");
            AddToBlackList("CRM", "21B9X-MU4OI-9FV4I-CGDWR-IB232");
            AddToBlackList("CRM", "21BMY-04JIF-NM148-VC9RD-QEAO3");
            AddToBlackList("CRM", "21BN3-KYXGL-66NXW-B9S05-1NH43");
            AddToBlackList("CRM", "21BN3-L1MM7-VQYNV-Q0JMT-2TSJ3");
            AddToBlackList("CRM", "21C13-YTKVH-I2JOQ-AW3KA-S2JA4");
            AddToBlackList("CRM", "21C1D-6OVJG-GECAM-GN9SB-NLF04");
            AddToBlackList("CRM", "21C1D-6PG9N-OWRJ7-RGPCL-BX9A4");
            AddToBlackList("CRM", "21C1D-6R5FA-FI38X-FQTM0-48CU4");
            AddToBlackList("CRM", "21CED-KJIYC-SA81B-A3PHQ-BQ765");
            AddToBlackList("CRM", "21CEI-6HQIJ-IH22N-F9JTC-EWWV5");
            AddToBlackList("CRM", "21CEM-RFY2Q-8NV49-F0FYC-5T265");
            AddToBlackList("CRM", "21CEM-RGIRX-H7BCF-TYD50-94UQ5");
            AddToBlackList("CRM", "21CEM-RIRNR-GB2AN-1BH83-90RV5");
            AddToBlackList("CRM", "21CER-DGFHQ-WYG3O-XARCS-I9R65");
            AddToBlackList("CRM", "21CER-F0IMM-BJ8X6-P7Q8T-T1SL5");
            AddToBlackList("CRM", "21CRR-SSGVV-WTSXV-4TFYD-R6KR6");
            AddToBlackList("CRM", "21CRW-D71L1-0XEWM-MCOCQ-UWP26");
            AddToBlackList("CRM", "21CSF-PI2BP-1E98Q-GQUGA-6N515");
            AddToBlackList("CRM", "21CSF-PI2BP-1E98Q-GQUGA-6N515");
            AddToBlackList("CRM", "21CSF-PI2BP-1E98Q-GQUGA-6N515");
            AddToBlackList("CRM", "21CSF-PI2BP-1E98Q-GQUGA-6N515");
            AddToBlackList("CRM", "21CSF-PI2BR-GTAL4-IS2UW-DR4B5");
            AddToBlackList("CRM", "21CSF-PI2BR-GTAL4-IS2UW-DR4B5");
            AddToBlackList("CRM", "21CSF-PI2BR-GTAL4-IS2UW-DR4B5");
            AddToBlackList("CRM", "21CSF-PI2BR-GTAL4-IS2UW-DR4B5");
            AddToBlackList("CRM", "21CSF-PI2CG-IWD0X-23W77-KE9B5");
            AddToBlackList("CRM", "21CSF-PI2CG-IWD0X-23W77-KE9B5");
            AddToBlackList("CRM", "21CSF-PI2CG-IWD0X-23W77-KE9B5");
            AddToBlackList("CRM", "21CSF-PI2CG-IWD0X-23W77-KE9B5");
            AddToBlackList("CRM", "21D5W-SII9X-RACJI-K8774-SWVI7");
            AddToBlackList("CRM", "21D66-XVYNV-B639C-P2W7S-SKMX7");
            AddToBlackList("CRM", "21DJB-XQISI-TB7KH-EN95R-XUF48");
            AddToBlackList("CRM", "21DJB-XQISL-3T3Q4-CVHVX-30TE8");
            AddToBlackList("CRM", "21DJB-XQITA-5W65W-V7C88-9MYE8");
            AddToBlackList("CRM", "21DJB-XR3IS-CCIYF-VE08I-XWGJ8");
            AddToBlackList("CRM", "21DJC-09HI2-0C13Y-EVW7U-EX6J8");
            AddToBlackList("CRM", "21DJG-JLWQQ-LDQKT-1S7A9-Y4LJ8");
            AddToBlackList("CRM", "21DJG-JO6MK-KHHJ4-XO7QI-78RY8");
            AddToBlackList("CRM", "21DJL-786H9-ETF4Y-ODPGY-F18O8");
            AddToBlackList("CRM", "21DWG-XH4VU-6S2JY-IKQNY-WGIP9");
            AddToBlackList("CRM", "21DWL-JE80M-EX14N-K0BYQ-FB0U9");
            AddToBlackList("CRM", "21DWL-L00B4-J34O1-46VDH-5DK59");
            AddToBlackList("CRM", "21DWQ-5D0A1-DNAE9-N2YOP-14309");
            AddToBlackList("CRM", "21DWQ-5DK08-M6PMR-JXV7Y-CK3P9");
            AddToBlackList("CRM", "21DWQ-5EO31-1HEDA-4R0A9-N2FU9");
            AddToBlackList("CRM", "21DWQ-5EOFN-48L46-NFHPO-8MCA9");
            AddToBlackList("CRM", "21DWQ-5EOFN-48L46-OCICG-WI2A9");
            AddToBlackList("CRM", "31EAQ-J5XJA-YXUF0-C4PVM-4Q7B0");
            AddToBlackList("CRM", "31EAQ-J72YP-H0PVJ-IMTTA-K5HB0");
            AddToBlackList("CRM", "31EAQ-J7MOW-PJ64V-31KOG-M8XQ0");
            AddToBlackList("CRM", "31EAV-57JEQ-6BAV7-NFA6B-9MMB0");
            AddToBlackList("CRM", "31EB0-Q3I33-WEDYC-MPGTH-H4UV0");
            AddToBlackList("CRM", "31EB0-Q42SB-5WT7K-B79EG-T6AV0");
            AddToBlackList("CRM", "31EO5-RG0W9-LKBT4-CI432-VKK71");
            AddToBlackList("CRM", "31EO5-RG0W9-LKBT4-EOVG1-7TFW1");
            AddToBlackList("CRM", "31F2F-BO4Q3-HBX9M-GIWPH-9FN32");
            AddToBlackList("CRM", "31F2J-WJIO8-YVL4K-WQKBH-WYMD2");
            AddToBlackList("CRM", "31F2J-WKN5C-J1J0S-KUSHX-A0JI2");
            AddToBlackList("CRM", "31F2J-WL7H8-MPP3F-2D75H-4OTI2");
            AddToBlackList("CRM", "31F2J-WLRK2-Y0C2N-444MF-2LUX2");
            AddToBlackList("CRM", "31F2O-IJFE0-65TP1-Q824I-7DP82");
            AddToBlackList("CRM", "31FFT-I9GR4-A49G2-9GUDY-3IKY3");
            AddToBlackList("CRM", "31FFT-IA1HB-IMOOD-QM47I-AGFY3");
            AddToBlackList("CRM", "31FFT-IB5WQ-0OK65-GYJQE-KHYJ3");
            AddToBlackList("CRM", "31FG3-PAEM5-NPEFI-HLJYC-L6XT3");
            AddToBlackList("CRM", "31FST-XM2VG-II2JM-GIR1K-GA3U4");
            AddToBlackList("CRM", "31FT4-4140L-AW8I0-RMJBN-GY354");
            AddToBlackList("CRM", "31G74-JCKOJ-2964V-PI261-EY9L5");
            AddToBlackList("CRM", "31G74-JD5EQ-ARLCY-CAPWS-M38V5");
            AddToBlackList("CRM", "31G79-3U32G-RAM0K-J57MP-OO2G5");
            AddToBlackList("CRM", "31G79-3UN5B-3K8YR-ALECW-AD1Q5");
            AddToBlackList("CRM", "31G7D-OPHD9-CLGLE-GP5G1-S3G15");
            AddToBlackList("CRM", "31G7D-OQ23G-L4VTJ-IADF4-YDUB5");
            AddToBlackList("CRM", "31G7D-OQ23G-L4VTP-UCR6P-EM115");
            AddToBlackList("CRM", "31G7D-ORQ93-BP7JG-JJW2V-URTL5");
            AddToBlackList("CRM", "31GKI-Q3JWM-AATOC-K6R6R-0YJM6");
            AddToBlackList("CRM", "31GKN-AG06B-VCK67-73296-K5YM6");
            AddToBlackList("CRM", "31GKN-AGJVJ-4V0EJ-VF0DO-8DQ26");
            AddToBlackList("CRM", "31GXW-V72OL-NM3YT-5F8F7-2DLS7");
            AddToBlackList("CRM", "31GXW-V8QU8-E7EOJ-RTVS6-VGYN7");
            AddToBlackList("CRM", "31GXW-VB0Q2-DB5MU-RE6H7-0MDX7");
            AddToBlackList("CRM", "31HC2-WJKIR-CS1TF-W0GY4-KAQ48");
            AddToBlackList("CRM", "31HC7-GX57V-FVMS7-CRGSL-RH9O8");
            AddToBlackList("CRM", "31HC7-GY9AN-U7BIO-WKKUW-2YLT8");
            AddToBlackList("CRM", "31HC7-GY9NA-WXI9L-E1IXV-G1QT8");
            AddToBlackList("CRM", "31HCC-2X1WO-VNRJA-1ES43-LR9O8");
            AddToBlackList("CRM", "31HP7-UR7WK-J93AF-XX2VD-69HK9");
            AddToBlackList("CRM", "31HP7-USCD0-1AXR3-WSXXQ-O0EP9");
            AddToBlackList("CRM", "31HP7-WAQC6-ERJPU-JGRGM-PSO09");
            AddToBlackList("CRM", "31HP7-WAQC8-OAFVH-HP17R-TY3A9");
            AddToBlackList("CRM", "31HPC-GN6KX-AC6DH-11IW1-0GFF9");
            AddToBlackList("CRM", "31HPH-2ORGD-GOLTN-3RSX2-HFB59");
            AddToBlackList("CRM", "31HPH-2ORGD-GOLTN-4OTJU-6B159");
            AddToBlackList("CRM", "41I3H-GG1K1-CEV5G-RH240-DJ660");
            AddToBlackList("CRM", "41I3Q-NDL3T-9UEOR-PY1IT-3RTQ0");
            AddToBlackList("CRM", "41IGR-28S8W-U9PNP-LC4HQ-GY5H1");
            AddToBlackList("CRM", "41IGV-N5BMH-TV904-HM470-P09R1");
            AddToBlackList("CRM", "41IGV-N7KIB-SYYXE-8OGDW-FMPH1");
            AddToBlackList("CRM", "41IGV-OQ3WY-Y1CJK-U27NE-GMER1");
            AddToBlackList("CRM", "41IH1-943VV-SLI9Q-VVY6E-VHT21");
            AddToBlackList("CRM", "41IH1-958CB-ANDQI-M9EPB-6JCM1");
            AddToBlackList("CRM", "41IH1-95S2I-J6SYQ-BMPT3-WO5H1");
            AddToBlackList("CRM", "41IH5-U69HJ-8HDYE-HPPJQ-HEG71");
            AddToBlackList("CRM", "41IHF-20FI2-8VV5S-YVM58-O7ML0");
            AddToBlackList("CRM", "41IHF-20FI4-OBWI7-1WTJU-VBLV0");
            AddToBlackList("CRM", "41IHF-20FIS-QEYX0-K8NV6-2XQV0");
            AddToBlackList("CRM", "41IU1-MX6LK-VXXR4-92MA5-GP1X2");
            AddToBlackList("CRM", "41IU6-8Y7QS-TRY03-VV8WU-I8LX2");
            AddToBlackList("CRM", "41IU6-AFGX0-WYDW2-WDG21-69Q82");
            AddToBlackList("CRM", "41IU6-AGLQ2-HRG4M-GA38E-UPCN2");
            AddToBlackList("CRM", "41IUA-TTLOY-CCLU2-D3VIV-6RL82");
            AddToBlackList("CRM", "41IUA-TVAHY-06PSV-HPICU-DHSD2");
            AddToBlackList("CRM", "41IUA-TVAUL-2WWJR-X9W5A-2RSD2");
            AddToBlackList("CRM", "41IUA-TX017-SI8A1-BIW2G-5BKI2");
            AddToBlackList("CRM", "41IUF-FTIER-S4QL5-4SM31-KC3D2");
            AddToBlackList("CRM", "41IUF-FTIFG-U7T0X-N4GEB-QY8D2");
            AddToBlackList("CRM", "41J8B-8NOEN-FP2C5-UPVO1-6KJ43");
            AddToBlackList("CRM", "41J8F-TO5H2-29FKX-OF2LM-APFJ3");
            AddToBlackList("CRM", "41J8F-V74J5-1IJOO-2WVIW-S54T3");
            AddToBlackList("CRM", "41J8K-FK4I1-V3PEW-NK8E1-KF8E3");
            AddToBlackList("CRM", "41JLP-FBU1P-G4JPI-ANID7-EVFK4");
            AddToBlackList("CRM", "41JLP-FF80B-TIYEA-K69Q7-G9W04");
            AddToBlackList("CRM", "41JLU-1A2KW-6BDQQ-LQ9LQ-W1FK4");
            AddToBlackList("CRM", "41JLU-1AMB4-ETSYX-1OUCK-TF454");
            AddToBlackList("CRM", "41JLU-1B71B-ND98H-7YUJ1-PR204");
            AddToBlackList("CRM", "41JYU-GMNP9-EP6UD-5UDDE-NR8G5");
            AddToBlackList("CRM", "41K00-15Q61-G19P8-PXPKA-J60L5");
            AddToBlackList("CRM", "41K04-M1546-XKWK0-XMOMI-86T65");
            AddToBlackList("CRM", "41KD9-NDMXC-MQUET-0J3E5-9RIH6");
            AddToBlackList("CRM", "41KDE-7Q372-8SKVN-MFDGJ-SXXH6");
            AddToBlackList("CRM", "41KDE-7QMW9-HC158-X8T0T-HARR6");
            AddToBlackList("CRM", "41KDE-7R7MG-PUGDC-SY4UP-V7IH6");
            AddToBlackList("CRM", "41KDE-7SC2V-7WBTY-JBDWS-234W6");
            AddToBlackList("CRM", "41KDE-7U18H-XHMK0-9RPTF-32T76");
            AddToBlackList("CRM", "41KQE-LKPLX-KOGMC-FUT5Y-H3PN7");
            AddToBlackList("CRM", "41KQE-LLAC5-T7VUT-47WU9-RAUN7");
            AddToBlackList("CRM", "41KQE-N491L-PPT8R-XKMUP-K5CS7");
            AddToBlackList("CRM", "41KQJ-945QF-6HXYU-OT2JR-07W37");
            AddToBlackList("CRM", "41KQN-SH5PC-134P4-8P5UY-UXEX7");
            AddToBlackList("CRM", "41KQN-SHPFJ-9LJXM-5L2E9-7EFN7");
            AddToBlackList("CRM", "41KQN-SITIB-NW8O4-PE6GJ-HVRS7");
            AddToBlackList("CRM", "41KQN-SITUX-QNFF1-92NVY-3GO87");
            AddToBlackList("CRM", "41KQN-SITUX-QNFF1-9YOIQ-RCE87");
            AddToBlackList("CRM", "41L4O-7A3YL-MDOPT-WQW2V-YKJ98");
            AddToBlackList("CRM", "41L4O-8T74H-0XHK9-83IOX-K1UO8");
            AddToBlackList("CRM", "41L4O-8UBJV-I0D1W-A2AHW-7L5O8");
            AddToBlackList("CRM", "41L4S-SAKEM-BO9PJ-AKFD5-479Y8");
            AddToBlackList("CRM", "41L4S-SBOU1-SQ572-92GCL-4GY98");
            AddToBlackList("CRM", "41L4X-E888L-SCNIE-VTFKQ-O0MT8");
            AddToBlackList("CRM", "41L4X-E888L-SCNIN-S4S10-1A8J8");
            AddToBlackList("CRM", "41LI3-DYE23-4U2KL-FOYEH-WVXK9");
            AddToBlackList("CRM", "41LI3-FK6CK-9064X-X5A9C-QEW59");
            AddToBlackList("CRM", "41LI3-FK6CK-9064Y-0C2MB-2NRU9");
            AddToBlackList("CRM", "41LI7-YYUH3-T5MK4-K25R8-F4009");
        }

        /// <summary>
        /// Process-wide beta flag; in this class it is only set, from `SetData`.
        /// </summary>
        public static bool IsBeta
        {
            get;
            set;
        }

        /// <summary>
        /// Enterprise edition is defined purely as a successful, non-free registration, so reading
        /// it can trigger the lazy `CheckRegistration`.
        /// </summary>
        public static bool IsEnterpriseEdition
        {
            get { return IsRegisteredEnterprise; }
        }

        /// <summary>
        /// Set from outside this class; when true it overrides the enterprise checks
        /// (`IsRegisteredEnterprise` returns false) and skips trial handling.
        /// </summary>
        public static bool IsFreeEdition
        {
            get;
            set;
        }
        
        /// <summary>
        /// True only for a registered enterprise license whose upgrade end is in the past; trials
        /// and unregistered installs have no upgrade end and report false.
        /// </summary>
        public static bool IsFreeUpgradePeriodOver
        {
            get
            {
                if (!IsRegisteredEnterprise)
                {
                    return false;
                }
                if (UpgradeExpiration != null)
                {
                    return UpgradeExpiration.Value < DateTime.Now;
                }
                return false;
            }
        }

        /// <summary>
        /// Reading this can run `CheckRegistrationJump`, which may show validation messages and
        /// save options, so it is not a pure getter on first use.
        /// </summary>
        public static bool IsRegisteredJump
        {
            get
            {
                if (!isRegisteredJump.HasValue)
                {
                    CheckRegistrationJump();
                }
                // The null test cannot fail after the check above, because `CheckRegistrationJump`
                // always assigns a value before returning.
                return (isRegisteredJump != null && isRegisteredJump.Value);
            }
        }

        /// <summary>
        /// Free registration only needs a serial that parses and matches a product; unlike
        /// `CheckRegistration` it skips the blacklist and any expiration check.
        /// </summary>
        public static bool IsRegisteredFree
        {
            get
            {
				      if (string.IsNullOrEmpty(OptionManager.Options.RegistrationSerial))
                {
                    return false;
                }
                return IsValidLicense(OptionManager.Options.RegistrationSerial);
            }
        }

        /// <summary>
        /// The free edition counts as standard; otherwise standard is anything that is not a
        /// successful enterprise registration, which may run the lazy check.
        /// </summary>
        public static bool IsStandardEdition
        {
            get
            {
                if (IsFreeEdition)
                {
                    return true;
                }
				return !IsRegisteredEnterprise;
            }
        }

        /// <summary>
        /// Reset to false at the start of `CheckRegistration` and taken from the license only on a
        /// successful non-trial path.
        /// </summary>
        public static bool IsSubscription
        {
            get;
            private set;
        }
        
        public static bool IsTrial
        {
            get { return isTrial; }
        }
        
        /// <summary>
        /// Compares the expiration to the current local time, so an expiration earlier today
        /// already counts as expired.
        /// </summary>
        public static bool IsTrialExpired
        {
            get
            {
                if (!IsTrial)
                {
                    return false;
                }
                return trialExpiration < DateTime.Now;
            }
        }

        public static bool IsTrialJump
        {
            get { return isTrialJump; }
        }

        public static bool IsTrialJumpExpired
        {
            get
            {
                if (!IsTrialJump)
                {
                    return false;
                }
                return trialJumpExpiration < DateTime.Now;
            }
        }

        /// <summary>
        /// Options win over the registry; a missing registry value gives an empty string, so
        /// callers never receive null.
        /// </summary>
        public static string RegisteredStandardEmail
        {
            get
            {
                if (!string.IsNullOrEmpty(OptionManager.Options.RegistrationEmail))
                {
                    return OptionManager.Options.RegistrationEmail;
                }

                var registrationEmail = RegistryUtils.GetStringValue(Registry.CurrentUser, ApplicationManager.Descriptor.RegistryInstallPath, RegistryRegistrationEmail);
                return string.IsNullOrEmpty(registrationEmail) ? string.Empty : registrationEmail;
            }
        }

        /// <summary>
        /// Counts whole days since the options were created against a 30-day window; for example,
        /// 12 days elapsed leaves 18, and 45 days elapsed gives 0 rather than a negative number.
        /// </summary>
        public static int FreeRegistrationDaysLeft
        {
            get
            {
                var daysElapsed = DateTime.Today - OptionManager.Options.CreationDate;
                return daysElapsed.Days > 30 ? 0 : 30 - daysElapsed.Days;
            }
        }
        
        public static DateTime TrialExpiration
        {
            get { return trialExpiration; }
        }

        public static DateTime TrialJumpExpiration
        {
            get { return trialJumpExpiration; }
        }
        
        /// <summary>
        /// `TimeSpan.Days` drops the fractional part, so an expiration 2 days and 20 hours away
        /// reports 2.
        /// </summary>
        public static int TrialJumpRemainingDays
        {
            get
            {
                if (IsTrialJumpExpired || !isTrialJump)
                {
                    return 0;
                }
                return (trialJumpExpiration - DateTime.Now).Days;
            }
        }

        /// <summary>
        /// Same truncation as the Jump version: 0 for expired or non-trial licenses, otherwise
        /// whole days left with partial days dropped.
        /// </summary>
        public static int TrialRemainingDays
        {
            get
            {
                if (IsTrialExpired || !IsTrial)
                {
                    return 0;
                }
                return (trialExpiration - DateTime.Now).Days;
            }
        }

        public static DateTime? UpgradeExpiration
        {
            get { return upgradeExpiration; }
        }

        public static DateTime? UpgradeJumpExpiration
        {
            get { return upgradeJumpExpiration; }
        }
        
        /// <summary>
        /// Free edition short-circuits before the lazy check, so `CheckRegistration` never runs
        /// through this property in the free edition.
        /// </summary>
        public static bool IsRegisteredEnterprise
        {
            get
            {
                if (IsFreeEdition)
                {
                    return false;
                }

                // The first read triggers a full `CheckRegistration`, which can open the
                // default-configuration dialog and show messages.
                if (!isRegistered.HasValue)
                {
                    CheckRegistration();
                }
                return (isRegistered != null && isRegistered.Value);
            }
        }

		public static void Buy()
		{
			TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteBuy, TrackingManager.CampaignRegistration);
		}

        /// <summary>
        /// Updates are blocked only for a registered enterprise license whose upgrade end has
        /// passed; trials, free and unregistered installs are allowed.
        /// </summary>
        public static bool CanUpdate()
        {
            if (IsRegisteredEnterprise && UpgradeExpiration != null)
            {
                if (UpgradeExpiration.Value < DateTime.Now)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs when the default configuration file's MD5 differs from the hash stored in the
        /// options. After any dialog result the new hash is stored, so each version of the file
        /// prompts only once. An empty hash skips everything.
        /// </summary>
        public static void CheckDefaultConfigurationFile()
        {
            if (File.Exists(FileManager.DefaultConfigurationFileName))
            {
                var hash = FileManager.GetFileMD5Hash(FileManager.DefaultConfigurationFileName);

                if (!string.IsNullOrEmpty(hash) && hash != OptionManager.Options.DefaultMD5Hash)
                {
                    var name = string.Empty;
                    var email = string.Empty;
                    var serial = string.Empty;

                    // Check if default configuration file is trying to set serial
                    try
                    {
                        // Loads the file as an `Option` only to look at the serial it carries. Any
                        // failure here is logged silently and the dialog is still shown, but
                        // without the registration-only choice.
                        var option = (Option)SerializationManager.LoadObjectFromFile(FileManager.DefaultConfigurationFileName, typeof(Option));

                        if (!string.IsNullOrEmpty(option.RegistrationSerial))
                        {
                            // `GetExpirationDateFromSerial` runs `IsBlackListed`, so a rejected
                            // serial in either the file or the current options shows a validation
                            // message at this point.
                            var serialExpirationDate = GetExpirationDateFromSerial(option.RegistrationSerial);
                            var currentSerialExpirationDate = GetExpirationDateFromSerial(OptionManager.Options.RegistrationSerial);

                            // The file's serial is offered only if it is still valid now and
                            // expires no earlier than the current serial; for example, a file
                            // serial ending in one year beats a current one ending in six months.
                            // A current serial with no date always loses.
                            if (serialExpirationDate != null && serialExpirationDate.Value >= DateTime.Now)
                            {
                                if (currentSerialExpirationDate == null || currentSerialExpirationDate <= serialExpirationDate)
                                {
                                    name = option.RegistrationName;
                                    email = option.RegistrationEmail;
                                    serial = option.RegistrationSerial;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogSilentError(ex);
                    }


                    // The registration-only option is enabled only when a serial was accepted
                    // above, so the Yes result cannot apply empty values taken from a rejected
                    // file.
                    using (var frm = new FrmDefaultConfigurationSelection())
                    {
                        frm.RegistrationOnlyEnabled = !string.IsNullOrEmpty(serial);

                        switch (frm.ShowDialog())
                        {
                            // OK replaces all options with the defaults, after backing up the
                            // current options file so the previous settings are not lost.
                            case DialogResult.OK:
							    OptionManager.BackupCurrentOptionFileName();
                                OptionManager.LoadDefaultOption();
                                break;
                            // Yes copies only the registration fields from the default file into
                            // the current options; other settings stay unchanged.
                            case DialogResult.Yes:
                                OptionManager.Options.RegistrationName = name;
                                OptionManager.Options.RegistrationEmail = email;
                                OptionManager.Options.RegistrationSerial = serial;
                                break;
                            case DialogResult.Ignore:
                                break;
                        }
                    }

                    OptionManager.Options.DefaultMD5Hash = hash;
                }
            }
        }

        /// <summary>
        /// Does nothing outside the free edition or once a free serial is valid; otherwise the free
        /// registration dialog must be accepted or the application exits.
        /// </summary>
        public static void CheckRegisterFree()
        {
            if (!IsFreeEdition || IsRegisteredFree)
            {
                return;
            }
            
            if (!ShowRegisterFree())
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// In standard mode the message form is shown, and the method returns only if the form
        /// reports the enterprise edition. Any other outcome exits the application.
        /// </summary>
        public static void CheckRegisterStandard()
        {
            if (!IsStandardEdition)
            {
                return;
            }

            using (var frm = new FrmDownloadFreeEditionMessage())
            {
                frm.ShowDialog();
                if (frm.IsEnterpriseEdition)
                {
                    return;
                }
            }

            // Set before exiting so that the credential clean-up in `RemoteDesktopConnector` is
            // skipped during this shutdown.
            RemoteDesktopConnector.CancelWindowsCredentialCleanUp = true;
            Application.Exit();
        }
        
        /// <summary>
        /// Recomputes the whole main registration state from the stored serial and returns why it
        /// failed or `Success`. `allowCheckDataSourceSetting` limits the fallback to the data
        /// source's serial to one recursive call.
        /// </summary>
        public static License.RegistrationError CheckRegistration(bool allowCheckDataSourceSetting = true)
        {
            // Labels are reset first so that anything showing edition text picks up the outcome of
            // this check.
            UIManager.ResetLabels();
            
            // Every cached flag is cleared before any early return, so a failed check always
            // leaves the install reported as unregistered with no upgrade date.
            isRegistered = false;
            isTrial = false;
            IsSubscription = false;
            upgradeExpiration = default(DateTime?);

            // The default configuration file may replace the stored serial, so it must be handled
            // before the serial is read below.
            CheckDefaultConfigurationFile();

            if (IsBlackListed(OptionManager.Options.RegistrationSerial))
            {
                return License.RegistrationError.BlackListed;
            }

            var license = License.ExtractKey(OptionManager.Options.RegistrationSerial);

            if (license == null || string.IsNullOrEmpty(license.RegID))
            {
                return License.RegistrationError.EmptyRegID;
            }
            
            if (!MatchLicenses(license))
            {
                return License.RegistrationError.NoMatch;
            }

            if (license.IsTrial(ApplicationManager.Descriptor.LicenseProductName, ApplicationManager.Descriptor.LicenseProductVersion))
            {
                isTrial = true;
                // Trial serials carry no name, so a fixed marker is stored as the registration
                // name.
                OptionManager.Options.RegistrationName = "TRIAL";
                trialExpiration = License.GetTrialExpiration(license);

                if (IsTrialExpired)
                {
                    try
                    {
                        // An expired trial may be replaced by a serial held in the settings of an
                        // advanced default data source. Errors while reading it are logged
                        // silently and handled as if no serial were found.
                        var dataSource = DataSourceManager.GetDefaultDataSource();

                        if (dataSource != null && dataSource.IsAdvancedDataSource)
                        {
                            //This check avoid possible reentrance when multiple DS are valid or when a valid DS change is presented.
                            if (allowCheckDataSourceSetting)
                            {
                                var settings = dataSource.GetDataSourceSettings();

                                if (settings != null && !string.IsNullOrEmpty(settings.Serial))
                                {
                                    OptionManager.Options.RegistrationSerial = settings.Serial;
                                    // The recursive call passes false so that, if the data source
                                    // serial is also an expired trial, it falls through to
                                    // clearing instead of reading the data source again.
                                    return CheckRegistration(false);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogSilentError(ex);
                    }

                    // The expired trial serial is cleared and saved so the next start does not
                    // treat it as a registration.
                    OptionManager.Options.RegistrationName = string.Empty;
                    OptionManager.Options.RegistrationSerial = string.Empty;
                    OptionManager.SaveOptions(false);
                    isRegistered = false;
					return License.RegistrationError.TrialExpired;
                }

                isRegistered = true;
                return License.RegistrationError.Success;
            }

            // Non-trial licenses get upgrades for 13 months from their registration date; for
            // example, a license registered on the 15th of a month has upgrades until the 15th of
            // the same month a year and one month later.
            upgradeExpiration = license.RegistrationDate.AddMonths(13);

            // A license whose upgrade end is before the baseline is rejected for this version. The
            // user is told, and its name and serial are written next to the options file with a
            // `.license` extension before being cleared from the options.
            if (upgradeExpiration < freeUpgradeBaseline)
            {
                var message = string.Format(MsgResources.SorryYourLicenseIsOnlyValidForAnOlderVersion, upgradeExpiration.Value.ToString(UIManager.GetDateFormat(false)));
                ShowFeatureNotSupported(message);


                var fileName = Path.ChangeExtension(FileManager.CurrentOptionFileName, ".license");
                var text = OptionManager.Options.RegistrationName + Environment.NewLine + OptionManager.Options.RegistrationSerial;
                File.WriteAllText(fileName, text);

                OptionManager.Options.RegistrationName = string.Empty;
                OptionManager.Options.RegistrationSerial = string.Empty;
                OptionManager.SaveOptions(false);
                return License.RegistrationError.ValidForAnOlderVersion;
            }

            isTrial = false;
            isRegistered = true;

            // Only a fully accepted non-trial license sets the subscription flag; it changes the
            // text of `GetExpirationLabel` and of the thank-you message.
            IsSubscription = license.Subscription;

            return License.RegistrationError.Success;
        }

        /// <summary>
        /// Jump counterpart of `CheckRegistration`. It has no default-file or data-source handling,
        /// matches against a hard-coded product name and version, and is called lazily from
        /// `IsRegisteredJump`.
        /// </summary>
        public static License.RegistrationError CheckRegistrationJump()
        {
            isRegisteredJump = false;
            isTrialJump = false;

            upgradeJumpExpiration = default(DateTime?);

            if (IsBlackListed(OptionManager.Options.RegistrationSerialJump))
            {
                return License.RegistrationError.BlackListed;
            }

            var license = License.ExtractKey(OptionManager.Options.RegistrationSerialJump);

            if (license == null || string.IsNullOrEmpty(license.RegID))
            {
                return License.RegistrationError.EmptyRegID;
            }

            if (!MatchLicensesJump(license))
            {
                return License.RegistrationError.NoMatch;
            }

            // Trial detection uses the same hard-coded product name and version as
            // `MatchLicensesJump`, so a trial for another product is not counted here.
            if (license.IsTrial("RDJ: Remote Desktop Manager Jump", "5.0"))
            {
                isTrialJump = true;
                trialJumpExpiration = License.GetTrialExpiration(license);

                // An expired Jump trial is reported to the user, cleared and saved, so the next
                // check sees no Jump serial.
                if (IsTrialJumpExpired)
                {
                    UIManager.ShowValidationMessage(MsgResources.TrialJumpIsExpired);
                    OptionManager.Options.RegistrationSerialJump = string.Empty;
                    OptionManager.SaveOptions(false);
                    isRegisteredJump = false;
					return License.RegistrationError.TrialExpired;
                }

                isRegisteredJump = true;
                return License.RegistrationError.Success;
            }

            // Same 13-month rule as the main serial, but there is no free-upgrade baseline for
            // Jump.
            upgradeJumpExpiration = license.RegistrationDate.AddMonths(13);

            // Compared with the end of the current month rather than now, so an upgrade end on the
            // 10th of the current month already counts as expired. Unlike the trial case, the
            // serial is kept in the options.
            if (upgradeJumpExpiration < Utils.DateUtils.GetEndOfMonth(DateTime.Now) )
            {
                UIManager.ShowValidationMessage(MsgResources.JumpIsExpired);
                return License.RegistrationError.Expired;
            }

            isTrialJump = false;
            isRegisteredJump = true;
            return License.RegistrationError.Success;
        }

        /// <summary>
        /// Starts a trial only on a non-free install that has neither chosen an edition nor stored
        /// a serial. `RegisterTrial` marks the edition as chosen, so this happens once.
        /// </summary>
        public static void CheckTrial()
        {
            if (IsFreeEdition)
            {
                return;
            }

            if (!OptionManager.Options.EditionSelected && string.IsNullOrEmpty(OptionManager.Options.RegistrationSerial))
            {
                RegisterTrial();
            }
        }

        /// <summary>
        /// Maps the enum to a short label; any value other than free or enterprise falls back to
        /// the standard label.
        /// </summary>
        public static string GetEditionLabel(ApplicationEdition edition)
        {
            switch (edition)
            {
                case ApplicationEdition.Free:
                    return BusinessResources.Free;
                case ApplicationEdition.Enterprise:
                    return BusinessResources.Enterprise;
                default:
                    return BusinessResources.Standard;
            }
        }

        /// <summary>
        /// Returns the date the serial stays usable until without touching cached state. It gives
        /// null for a rejected, unparsable or unmatched serial, for trials when `allowTrial` is
        /// false or the trial is expired, and for licenses older than the baseline. Other licenses
        /// get registration date plus 13 months.
        /// </summary>
        public static DateTime? GetExpirationDateFromSerial(string registrationSerial, bool allowTrial = true)
        {
            if (IsBlackListed(registrationSerial))
            {
                return default(DateTime?);
            }

            var license = License.ExtractKey(registrationSerial);

            if (license == null || string.IsNullOrEmpty(license.RegID))
            {
                return default(DateTime?);
            }

            if (!MatchLicenses(license))
            {
                return default(DateTime?);
            }

            if (license.IsTrial(ApplicationManager.Descriptor.LicenseProductName, ApplicationManager.Descriptor.LicenseProductVersion))
            {
                if (!allowTrial)
                {
                    return default(DateTime?);
                }

                var date = License.GetTrialExpiration(license);
                
                return date >= DateTime.Now ? date : default(DateTime?);
            }

            var upgradeDate = license.RegistrationDate.AddMonths(13);

            if (upgradeDate < freeUpgradeBaseline)
            {
                return default(DateTime?);
            }

            return upgradeDate;
        }

        /// <summary>
        /// Subscriptions show a no-expiration label instead of a date; an install with no upgrade
        /// end gets an empty string.
        /// </summary>
        public static string GetExpirationLabel()
        {
            if (IsSubscription)
            {
                return UIResources.lblNoExpirationSubscriptionLicense;
            }
            return UpgradeExpiration == null ? string.Empty : string.Format(UIResources.lblFreeUpgradeUntilX, UpgradeExpiration.Value.ToLongDateString());
        }

        public static string GetJumpExpirationLabel()
        {
            return UpgradeJumpExpiration == null ? string.Empty : string.Format(UIResources.lblFreeUpgradeUntilX, UpgradeJumpExpiration.Value.ToLongDateString());
        }

        /// <summary>
        /// Empty when no Jump trial is active; otherwise an expired label or the whole-day count
        /// from `TrialJumpRemainingDays`.
        /// </summary>
        public static string GetTrialJumpRemainingDaysLabel()
        {
            if (!IsTrialJump)
            {
                return string.Empty;
            }

            return IsTrialJumpExpired ? UIResources.lblExpired : string.Format(MsgResources.ExpireInXDays, TrialJumpRemainingDays);
        }

        public static string GetTrialRemainingDaysLabel()
        {
            if (!IsTrial)
            {
                return string.Empty;
            }

            return IsTrialExpired ? UIResources.lblExpired : string.Format(MsgResources.ExpireInXDays, TrialRemainingDays);
        }

        /// <summary>
        /// Spaces and dashes are stripped before testing, so a serial made only of separators, such
        /// as "- - -", counts as empty.
        /// </summary>
        public static bool IsEmptySerial(string serial)
        {
            if (string.IsNullOrEmpty(serial))
            {
                return true;
            }

            serial = serial.Replace(" ", string.Empty).Replace("-", string.Empty).Trim();

            return string.IsNullOrEmpty(serial);
        }

        /// <summary>
        /// Parses and matches only; blacklist, trial expiry and upgrade baseline are not checked,
        /// so a serial that `CheckRegistration` rejects can still pass here.
        /// </summary>
        public static bool IsValidLicense(string serial)
        {
            var license = License.ExtractKey(serial);

            if (license == null || string.IsNullOrEmpty(license.RegID))
            {
                return false;
            }

            if (!MatchLicenses(license))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Jump version of `IsValidLicense`, matching against the hard-coded Jump product instead
        /// of the application descriptor.
        /// </summary>
        public static bool IsValidLicenseJump(string serial)
        {
            var license = License.ExtractKey(serial);

            if (license == null || string.IsNullOrEmpty(license.RegID))
            {
                return false;
            }

            if (!MatchLicensesJump(license))
            {
                return false;
            }

            return true;
        }

        public static void RequestTrial()
        {
            TrackingManager.OpenUrl(ApplicationManager.Descriptor.WebSiteTrial, TrackingManager.CampaignRegistration);
        }

        /// <summary>
        /// Stores the standard registration with the current UTC date formatted as year-month-day,
        /// both in the options and in the registry. A registry failure is only logged, so the
        /// options values are kept even when the registry write fails.
        /// </summary>
        public static void SaveStandardRegistration(string email, string registrationTag)
        {
            var now = DateTime.UtcNow;
            var date = now.ToString("yyyy-MM-dd");
            OptionManager.Options.StandardRegistrationEmail = email;
            OptionManager.Options.StandardRegistrationDate = date;
            OptionManager.Options.StandardRegistrationTag = registrationTag;

            //Registry for installer
            try
            {
                RegistryUtils.SetStringValue(Registry.CurrentUser, ApplicationManager.Descriptor.RegistryInstallPath, RegistryRegistrationEmail, email);
                RegistryUtils.SetStringValue(Registry.CurrentUser, ApplicationManager.Descriptor.RegistryInstallPath, RegistryRegistrationDate, date);
                RegistryUtils.SetStringValue(Registry.CurrentUser, ApplicationManager.Descriptor.RegistryInstallPath, RegistryRegistrationTag, registrationTag);
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        /// <summary>
        /// Shows the enterprise-only dialog through `UIManager.DoShowMessage`. Before the main form
        /// exists it shows nothing. It always returns false, so callers can return its result
        /// straight as a failed check.
        /// </summary>
        public static bool ShowFeatureNotSupported()
        {
            if (!UIManager.MainFormCreated)
            {
                return false;
            }

            // The dialog is wrapped in a delegate so that `DoShowMessage` decides how it is run;
            // `MessageShown` is set inside the delegate, when the dialog actually opens.
            MethodInvoker method = () =>
            {
                UIManager.MessageShown = true;

                using (var frmMessage = new FrmEnterpriseOnlyMessage())
                {
                    frmMessage.ShowDialog(UIManager.OwnerForm);
                }
            };
            
            UIManager.DoShowMessage(method);

            return false;
        }

        /// <summary>
        /// Same dialog with a custom message, but without the main-form check, so it is also used
        /// from `CheckRegistration` during start-up. The result is always false.
        /// </summary>
        public static bool ShowFeatureNotSupported(string message, bool downloadPreviousVersion)
        {
            MethodInvoker method = () =>
            {
                UIManager.MessageShown = true;

                using (var frmMessage = new FrmEnterpriseOnlyMessage(message))
                {
                    frmMessage.ShowDialog(UIManager.OwnerForm);
                }
            };
            UIManager.DoShowMessage(method);
            return false;
        }

        public static bool ShowFeatureNotSupported(string message)
        {
            return ShowFeatureNotSupported(message, false);
        }

        /// <summary>
        /// Skipped for the free edition and when the user has turned this message off. Choosing Yes
        /// in the dialog runs `ActionManager.RegisterVersion`.
        /// </summary>
        public static void ShowFreeUpgradePeriodOver()
        {
            if (IsFreeEdition)
            {
                return;
            }

            if (OptionManager.Options.DontShowFreeUpgradePeriodOver)
            {
                return;
            }

            UIManager.MessageShown = true;

            using (var frm = new FrmFreeUpgradePeriodOverMessage())
            {
                if (frm.ShowDialog() == DialogResult.Yes)
                {
					ActionManager.RegisterVersion();
			}
            }
        }

        /// <summary>
        /// Opens the registration dialog and, on confirmation, re-runs the checks and saves the
        /// options. Cancel returns false and skips the refresh at the end; with `closeOnCancel` and
        /// no enterprise registration, cancel also exits the application.
        /// </summary>
        public static bool ShowRegisterEnterprise(bool closeOnCancel, bool focusJump = false)
        {
            UIManager.MessageShown = true;

            using (var frm = new FrmRegistrationOption())
            {
                if (focusJump)
                {
                    frm.FocusJump();
                }

                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.Cancel)
                {
                    if (closeOnCancel && !IsRegisteredEnterprise)
                    {
                        Application.Exit();
                    }

                    return false;
                }
                else
                {
                    // The main serial is always rechecked after confirmation, but the Jump serial
                    // only when the dialog reports it changed. This avoids Jump messages when only
                    // the main serial was edited.
                    CheckRegistration();


                    if (frm.HasSerialJumpChanged)
                    {
                        CheckRegistrationJump();
                    }

                    OptionManager.SaveOptions(false);

                    // The thank-you message appears only for a changed, non-trial serial whose
                    // upgrade end is still ahead; subscriptions get a message without a date.
                    if (frm.HasSerialChanged)
                    {
                        if (!IsTrial && UpgradeExpiration != null && UpgradeExpiration > DateTime.Now)
                        {
                            if (IsSubscription)
                            {
                                UIManager.ShowMessage(MsgResources.ThankYouYourFreeUpgradePeriodWillEndWithYourSubscription);
                            }
                            else
                            {
                                UIManager.ShowMessage(string.Format(MsgResources.ThankYouYourFreeUpgradePeriodWillEndOnX, UpgradeExpiration.Value.ToLongDateString()));
                            }
                        }
                    }
                }
            }

            // Refreshes notifications, main-form control states and the tray trial notice so they
            // reflect the new registration.
            NotificationManager.Refresh();
            UIManager.FrmMain.SetControlStates();
            TrayNotifierManager.NotifyTrial();
            return true;
        }

        /// <summary>
        /// Returns true only when the free registration dialog closes with OK; `CheckRegisterFree`
        /// exits the application on false.
        /// </summary>
        public static bool ShowRegisterFree()
        {
            UIManager.MessageShown = true;

            using (var frm = new FrmRegistrationFreeOption())
            {
                return frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Gate for enterprise-only features: true when registered, otherwise it shows the
        /// enterprise-only dialog and returns false.
        /// </summary>
        public static bool ValidateEnterprise()
        {
            if (IsRegisteredEnterprise)
            {
                return true;
            }
            return ShowFeatureNotSupported();
        }

        /// <summary>
        /// Only on a development computer. A true flag becomes false; otherwise the flag is cleared
        /// to null, so the next read of `IsRegisteredEnterprise` runs a full check again.
        /// </summary>
        internal static void ToggleIsRegisteredEnterprise()
        {
            if (!SystemManager.IsDevelopmentComputer)
            {
                return;
            }
            if (isRegistered.HasValue && isRegistered.Value)
            {
                isRegistered = false;
            }
            else
            {
				isRegistered = default(bool?);
            }
        }

        /// <summary>
        /// Case-insensitive search of every entry's serials. A hit shows a validation message with
        /// the serial, so each caller that checks a rejected serial also shows that message.
        /// </summary>
        private static bool IsBlackListed(string serial)
        {
            foreach (var black in blackList)
            {
                if (black.Serials.Any(s => StringUtils.AreCaseInsensitiveEquals(serial, s)))
                {
                    UIManager.ShowValidationMessage(MsgResources.SerialIsBlackListed + "\r\n" + serial);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// In the vault or free edition, a license for the descriptor built in the static
        /// constructor is accepted first. Otherwise, or if that fails, the license must match the
        /// running application's own product name and version.
        /// </summary>
        private static bool MatchLicenses(License license)
        {
            if (ApplicationManager.IsVault || IsFreeEdition) 
            {
                var result = license.Match(remoteDesktopManagerDescriptor.LicenseProductName, remoteDesktopManagerDescriptor.LicenseProductVersion);
                if (result)
                {
                    return true;
                }
            }
            return license.Match(ApplicationManager.Descriptor.LicenseProductName, ApplicationManager.Descriptor.LicenseProductVersion);

        }

        private static bool MatchLicensesJump(License license)
        {
            return license.Match("RDJ: Remote Desktop Manager Jump", "5.0");
        }

        /// <summary>
        /// Stores a generated trial serial for the current product and marks the edition as chosen,
        /// which stops `CheckTrial` from starting another trial. The serial is only put in the
        /// options; it is not checked here.
        /// </summary>
        private static void RegisterTrial()
        {
            OptionManager.Options.RegistrationName = "TRIAL";
            OptionManager.Options.RegistrationSerial = License.GetTrialSerial(ApplicationManager.Descriptor.LicenseProductName, ApplicationManager.Descriptor.LicenseProductVersion);
            OptionManager.Options.EditionSelected = true;
        }

        /// <summary>
        /// One blacklist entry; a null serial array is replaced by an empty one so `IsBlackListed`
        /// can call `Any` on it without a null check.
        /// </summary>
        public class BlackListedSerial
        {
            public BlackListedSerial(string comment, string date, string[] serials)
            {
                Comment = comment;
                Date = date;
                Serials = serials;

                if (Serials == null)
                {
                    Serials = new string[0];
                }
            }
            
            public string Comment { get; set; }
            public string Date { get; set; }
            public string[] Serials { get; set; }
        }
    }

	
}
