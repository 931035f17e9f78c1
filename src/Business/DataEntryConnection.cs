/*
 * Holds one data-entry record: web login details, credit card, bank account, email server
 * settings, passport, safe deposit box, software licence, security questions and wallet data, with
 * XML serialization in mind. Each sensitive value has two properties. A plain property that the
 * serializer skips encrypts on set and decrypts on get through SecurityManager and the class key.
 * A Safe/Encrypted string property holds the ciphertext and is the one that is saved. The list of
 * connection types is saved through an array wrapper. Date and option checks turn the passport and
 * software expiry dates into expired and expiring flags.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DataEntryConnection : BaseConnection, IWebConnection
    {
        #region const

        /// <summary>
        /// Key given to every EncryptBasic and DecryptBasic call in this class, through Key().
        /// Stored Safe* values were written with it, so reading them back needs the same key.
        /// </summary>
        private const string KEY = "{ENCRYPTION-KEY-PLACEHOLDER}";

        #endregion

        /// <summary>
        /// Backing field for Url. It starts empty rather than null.
        /// </summary>
        private string url = String.Empty;
        /// <summary>
        /// Cached result of WebBrowserManager.ExtarctUrl(Url). Null means it is not computed yet,
        /// and the Url setter resets it to null.
        /// </summary>
        private string urlMain;

        /// <summary>
        /// Backing field for SoftwareSerials. It is only assigned through the property setter, so
        /// every stored value has passed through StringUtils.ReplaceXmlLine.
        /// </summary>
        private string softwareSerials;

        /// <summary>
        /// Sets each property to the same value as its DefaultValue attribute. XmlSerializer leaves
        /// out values equal to the attribute, and on load those properties keep what this
        /// constructor set. Sensitive values are assigned through their plain setters, so the
        /// matching Safe* stores start as empty strings.
        /// </summary>
        public DataEntryConnection()
        {
            // Empty input takes the setter's empty branch, so SafePassword becomes "" and nothing
            // is encrypted.
            Password = String.Empty;
            OpenModal = true;

            CreditCardNumber = String.Empty;
            CreditCardSecurity = String.Empty;
            CreditCardOwner = String.Empty;
            CreditCardType = String.Empty;
            CreditCardExpirationMonth = String.Empty;
            CreditCardExpirationYear = String.Empty;
            CreditCardPin = String.Empty;
            CreditCardPassword = String.Empty;
            CreditCardVerifiedBy = String.Empty;
            CreditCardSecureCode = String.Empty;
            CreditCardValidFromMonth = String.Empty;
            CreditCardValidFromYear = String.Empty;
            CreditCardIssuingBank = String.Empty;
            CreditCardCustomerServicePhone = String.Empty;
            CreditCardInternationalServicePhone = String.Empty;

            Domain = String.Empty;
            UserName = String.Empty;
            Mapping = String.Empty;
            Url = String.Empty;
            EnableWebBrowserExtension = true;
            Host = String.Empty;
            Employee = String.Empty;
            SecureNoteRtf = String.Empty;

            PasswordHtmlElementName = String.Empty;
            UsernameHtmlElementName = String.Empty;
            AutoFillLogin = true;

            WebDomain = String.Empty;
            WebUserName = String.Empty;
            WebEnableWebBrowserExtension = true;
            WebPasswordHtmlElementName = String.Empty;
            WebUsernameHtmlElementName = String.Empty;

            DomainControlId = String.Empty;
            FormId = String.Empty;
            SubmitControlId = String.Empty;

            ShowFavicon = true;

            CredentialConnectionGroup = String.Empty;
            CredentialDynamicDescription = String.Empty;
            CredentialDynamicValue = String.Empty;

            BankAccountNumber = String.Empty;
            BankAccountAddress = String.Empty;
            BankContact = String.Empty;
            BankName = String.Empty;
            BankPhone = String.Empty;
            BankRoutingNumber = String.Empty;
            BankPin = String.Empty;
            BankAccountType = String.Empty;
            BankBranch = String.Empty;
            BankSWIFT = String.Empty;
            BankAccountOwner = String.Empty;

            EmailYourName = String.Empty;
            Email = String.Empty;
            EmailPOP3HostName = String.Empty;
            EmailPOP3UserName = String.Empty;
            EmailPOP3Password = String.Empty;
            // Ports 110, 143 and 25 must stay equal to the DefaultValue attributes on the port
            // properties. For example, with an attribute of 110 and a constructor value of 995, a
            // saved 110 would be left out of the XML and would load back as 995.
            EmailPOP3Authentication = EmailAuthenticationType.Password;
            EmailPOP3Port = 110;

            EmailIMAPHostName = String.Empty;
            EmailIMAPUserName = String.Empty;
            EmailIMAPPassword = String.Empty;
            EmailIMAPAuthentication = EmailAuthenticationType.Password;
            EmailIMAPPort = 143;

            EmailSMTPHostName = String.Empty;
            EmailSMTPUserName = String.Empty;
            EmailSMTPPassword = String.Empty;
            EmailSMTPAuthentication = EmailAuthenticationType.Password;
            EmailSMTPPort = 25;

            CredentialConnectionID = String.Empty;
            PersonalConnectionID = String.Empty;
            ViewUrlDisplayMode = ConnectionDisplayMode.Default;

            // The list must exist before the serializer calls the ConnectionTypeInfos setter,
            // which fills this instance rather than assigning a new one. ConnectionTypes has a
            // private setter, so this is the only place it is assigned.
            ConnectionTypes = new List<DataEntryConnectionTypeInfo>();


            PassportCountryCode = String.Empty;
            PassportGender = Gender.Male;
            PassportNumber = String.Empty;
            PassportLastName = String.Empty;
            PassportFirstName = String.Empty;
            PassportMiddleName = String.Empty;

            SoftwareEmail = String.Empty;
            SoftwareUserName = String.Empty;
            // Goes through the setter, so the empty string is also passed through
            // StringUtils.ReplaceXmlLine.
            SoftwareSerials = String.Empty;
            Software = String.Empty;
            SoftwareVersion = String.Empty;
            
            SecurityQuestion1 = String.Empty;
            SecurityQuestion2 = String.Empty;
            SecurityQuestion3 = String.Empty;
            SecurityQuestion4 = String.Empty;
            SecurityQuestion5 = String.Empty;

            SecurityAnswer1 = String.Empty;
            SecurityAnswer2 = String.Empty;
            SecurityAnswer3 = String.Empty;
            SecurityAnswer4 = String.Empty;
            SecurityAnswer5 = String.Empty;

            WalletType = DataEntryWalletType.DriverLicense;
            WalletDriverLicense = String.Empty;
            WalletMembership = String.Empty;
            WalletSocialSecurityNumber = String.Empty;
        }

        #region Properties


        [System.ComponentModel.DefaultValue("")]
        public string BankRoutingNumber { get; set; }




        /// <summary>
        /// Password property. Not saved; the value is stored encrypted in SafePassword.
        /// </summary>
		[XmlIgnore]
        public string Password
        {
            // Null or "" clears the store. Any other value is encrypted with the class key before
            // it is kept.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafePassword = string.Empty;
                }
                else
                {
                    SafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
            // The empty check avoids calling DecryptBasic on an empty store.
            get
            {
				if (string.IsNullOrEmpty(this.SafePassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafePassword, Key());
            }
        }

        /// <summary>
        /// Encrypted form of Password and the one that is serialized. Assigning it directly
        /// bypasses encryption, so it must already hold EncryptBasic output made with the class
        /// key.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string SafePassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string Employee { get; set; }

        [System.ComponentModel.DefaultValue(ConnectionDisplayMode.Default)]
        public ConnectionDisplayMode ViewUrlDisplayMode { get; set; }
        

		/// <summary>
		/// A plain DateTime, so an unset value is default(DateTime) with zero ticks. It is only
		/// written when ShouldSerializePassportExpiration returns true.
		/// </summary>
		public System.DateTime PassportExpiration { get; set; }
		
		/// <summary>
		/// Indicate if the Passport is expired according to the current date and the expiration date!
		/// </summary>
		public bool IsExpiredPassport
		{
			// A zero-tick date counts as "no date" and is never reported as expired.
			get
			{
				DateTime passPortDate = this.PassportExpiration;
				if (passPortDate.Ticks > 0)
				{
					// Compares against today's date at midnight, so a passport that expires today
					// is not yet expired. For example, an expiry of yesterday at 00:00 is expired.
					return (this.PassportExpiration < DateTime.Now.Date);
				}
				return false;
			}
		}
		
		/// <summary>
		/// Indicate if the Passport is about to expire to notify the user about it!
		/// </summary>
		public bool IsExpiringPassport
		{
			// Expired passports are reported as expired, not as expiring, so at most one of the
			// two flags is true.
			get
			{

				if (this.IsExpiredPassport)
				{
					return false;
				}

				// A notification window below 1 day turns the check off completely.
				if (OptionManager.Options.NotificationExpiringPassportDays < 1)
				{
					return false;
				}
				
				// GetExpirationDays truncates toward zero against the current time. An unset
				// zero-tick date gives a large negative count, so it fails the day >= 0 test. For
				// example, an expiry 10.7 days away gives 10, which is inside a 30-day window.
				int day = this.GetExpirationDays(this.PassportExpiration);
				return day >= 0 && day <= OptionManager.Options.NotificationExpiringPassportDays;
			}
		}

        /// <summary>
        /// Same encrypt-on-set pattern as Password, stored in SafePassportNumber. Because that
        /// store also controls whether PassportExpiration is saved, clearing the number drops the
        /// expiry date on the next save.
        /// </summary>
        [XmlIgnore]
        public string PassportNumber
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafePassportNumber = string.Empty;
                }
                else
                {
                    SafePassportNumber = SecurityManager.EncryptBasic(value, Key());
                }
            }
			get
			{
				if (string.IsNullOrEmpty(this.SafePassportNumber))
				{
					return string.Empty;
				}
				return SecurityManager.DecryptBasic(this.SafePassportNumber, Key());
			}
        }

        /// <summary>
        /// Array view of ConnectionTypes used for serialization. Array properties round-trip
        /// through XmlSerializer, while ConnectionTypes is ignored.
        /// </summary>
        public DataEntryConnectionTypeInfo[] ConnectionTypeInfos
        {
            // Returns a new array on each call, so changes to the returned array do not reach the
            // list. The lookup methods below copy the list every time they run.
            get { return ConnectionTypes.ToArray(); }
            set
            {
                // Clears first and then copies each element. The value is enumerated directly, so
                // it has to be a non-null array. Passing back an array taken from the getter is
                // fine because that array is already a separate copy.
                ConnectionTypes.Clear();
                foreach (DataEntryConnectionTypeInfo info in value)
                {
                    ConnectionTypes.Add(info);
                }
            }
        }

        /// <summary>
        /// Live list that code changes directly. It is [XmlIgnore] because ConnectionTypeInfos
        /// carries the same data to the serializer.
        /// </summary>
        [XmlIgnore]
        public List<DataEntryConnectionTypeInfo> ConnectionTypes { get; private set; }

        [System.ComponentModel.DefaultValue("")]
        public string Domain { get; set; }

        /// <summary>
        /// Fixed placeholder token, not user data. It has no setter, so XmlSerializer does not
        /// write it.
        /// </summary>
        public string UserNameControlId { get { return "[UserName]"; } }

        [System.ComponentModel.DefaultValue("")]
        public string DomainControlId { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IgnoreCertificateErrors { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string UserName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string Mapping { get; set; }

        /// <summary>
        /// Setting Url invalidates the cached UrlMain, so the two cannot drift apart.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Url
        {
            get { return url; }
            set
            {
                url = value;
                urlMain = null;
            }
        }

        /// <summary>
        /// Computed lazily and then cached until Url changes. If ExtarctUrl returns null, the cache
        /// stays null and is recomputed on every read.
        /// </summary>
        public string UrlMain
        {
            get
            {
                if (urlMain == null)
                {
                    urlMain = WebBrowserManager.ExtarctUrl(Url);
                }
                return urlMain;
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool OpenModal { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int ResubmitTimeout { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool UseBasicAuthentication { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool UrlEncodeBasicAuthentication { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool EnableWebBrowserExtension { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowFavicon { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string Host { get; set; }

        [System.ComponentModel.DefaultValue(WebTabPageMode.Automatic)]
        public WebTabPageMode TabPageMode { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool NoMerge { get; set; }

#region CreditCard

        [System.ComponentModel.DefaultValue(true)]
        public bool AutoFillLogin { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string Email { get; set; }

        /// <summary>
        /// Depends only on EnableWebBrowserExtension. AutoFillLogin and
        /// WebEnableWebBrowserExtension are not considered.
        /// </summary>
        public bool CanAutoFill
        {
            get { return this.EnableWebBrowserExtension; }
        }

        /// <summary>
        /// Encrypted into SafeCreditCard, which is declared with the other card stores near the end
        /// of the class.
        /// </summary>
        [XmlIgnore]
        public string CreditCardNumber
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafeCreditCard = string.Empty;
                }
                else
                {
                    SafeCreditCard = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
				if (string.IsNullOrEmpty(this.SafeCreditCard))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeCreditCard, Key());
            }
        }

        /// <summary>
        /// Same pattern as the card number, stored in SafeCreditCardSC.
        /// </summary>
        [XmlIgnore]
        public string CreditCardSecurity
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafeCreditCardSC = string.Empty;
                }
                else
                {
                    SafeCreditCardSC = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
				if (string.IsNullOrEmpty(this.SafeCreditCardSC))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeCreditCardSC, Key());
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string CreditCardOwner { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CreditCardType { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CreditCardExpirationMonth { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CreditCardExpirationYear { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string CreditCardPin { get; set; }

        /// <summary>
        /// Stored encrypted in SafeCreditCardPassword.
        /// </summary>
        [XmlIgnore]
        public string CreditCardPassword
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafeCreditCardPassword = string.Empty;
                }
                else
                {
                    SafeCreditCardPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
				if (string.IsNullOrEmpty(this.SafeCreditCardPassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeCreditCardPassword, Key());
            }
        }

        /// <summary>
        /// Stored encrypted in SafeCreditCardVerifiedBy.
        /// </summary>
        [XmlIgnore]
        public string CreditCardVerifiedBy
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafeCreditCardVerifiedBy = string.Empty;
                }
                else
                {
                    SafeCreditCardVerifiedBy = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
				if (string.IsNullOrEmpty(this.SafeCreditCardVerifiedBy))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeCreditCardVerifiedBy, Key());
            }
        }

        /// <summary>
        /// Stored encrypted in SafeCreditCardSecureCode.
        /// </summary>
        [XmlIgnore]
        public string CreditCardSecureCode
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafeCreditCardSecureCode = string.Empty;
                }
                else
                {
                    SafeCreditCardSecureCode = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
				if (string.IsNullOrEmpty(this.SafeCreditCardSecureCode))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeCreditCardSecureCode, Key());
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string CreditCardValidFromMonth { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CreditCardValidFromYear { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CreditCardIssuingBank { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CreditCardCustomerServicePhone { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CreditCardInternationalServicePhone { get; set; }
        
        [System.ComponentModel.DefaultValue(false)]
        public bool CreditCardHideSensitive { get; set; }

        /// <summary>
        /// Builds a date from the two text fields for month and year. It returns null instead of
        /// throwing when either field is missing or cannot be parsed.
        /// </summary>
        public DateTime? CreditCardValidFromDate
        {
            get
            {
                // Both parts are required. A month with no year, or a year with no month, gives
                // null.
                if (string.IsNullOrEmpty(this.CreditCardValidFromMonth) || string.IsNullOrEmpty(this.CreditCardValidFromYear))
                {
                    return null;
                }

                try
                {
                    int year;
                    // Only 2-digit and 4-digit years are accepted. A 2-digit year gets "20" in
                    // front, so "27" becomes 2027. A 3-digit value such as "027" gives null.
                    if (this.CreditCardValidFromYear.Length == 2)
                    {
                        year = int.Parse("20" + this.CreditCardValidFromYear);
                    }
                    else if (this.CreditCardValidFromYear.Length == 4)
                    {
                        year = int.Parse(this.CreditCardValidFromYear);
                    }
                    else
                    {
                        return null;
                    }

                    // int.Parse throws on text such as "Jan". The DateTime constructor throws for
                    // months outside 1 to 12. Both exceptions are caught below.
                    int month = int.Parse(this.CreditCardValidFromMonth);
                    // The first day of the parsed month is passed to DateUtils.GetEndOfMonth, and
                    // that call decides the returned value.
                    return DateUtils.GetEndOfMonth(new DateTime(year, month, 1));
                }
                catch
                {
                    // Any parse or range failure in the try block becomes null.
                    return null;
                }
            }
        }


        /// <summary>
        /// Same parsing rules as CreditCardValidFromDate, applied to the expiration month and year.
        /// For example, "03" and "2029" give the value DateUtils.GetEndOfMonth returns for 1 March
        /// 2029.
        /// </summary>
        public DateTime? CreditCardExpirationDate
        {
            get
            {
                if (string.IsNullOrEmpty(this.CreditCardExpirationMonth) || string.IsNullOrEmpty(this.CreditCardExpirationYear))
                {
                    return null;
                }
                
                try
                {
                    int year;
                    if (this.CreditCardExpirationYear.Length == 2)
                    {
                        year = int.Parse("20" + this.CreditCardExpirationYear);
                    }
                    else if (this.CreditCardExpirationYear.Length == 4)
                    {
                        year = int.Parse(this.CreditCardExpirationYear);
                    }
                    else
                    {
                        return null;
                    }

                    int month = int.Parse(this.CreditCardExpirationMonth);
                    return DateUtils.GetEndOfMonth(new DateTime(year, month, 1));

                }
                catch
                {
                    return null;
                }
            }
        }

#endregion
#region Login HTML Element
        [System.ComponentModel.DefaultValue("")]
        public string PasswordHtmlElementName { get; set; }

        /// <summary>
        /// Fixed placeholder token paired with UserNameControlId. It is read-only and not
        /// serialized.
        /// </summary>
        public string PasswordControlId { get { return "[Password]"; } }

        [System.ComponentModel.DefaultValue("")]
        public string UsernameHtmlElementName { get; set; }

        [System.ComponentModel.DefaultValue(DataEntryAction.Default)]
        public DataEntryAction DefaultAction { get; set; }

#endregion
#region Generic Connection

        [System.ComponentModel.DefaultValue("")]
        public string CredentialConnectionGroup { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CredentialConnectionID { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string PersonalConnectionID { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CredentialDynamicValue { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CredentialDynamicDescription { get; set; }
#endregion
#region Clone

        /// <summary>
        /// Makes a shallow copy. Value-type and string fields are copied, but the ConnectionTypes
        /// list object is the same one in both instances.
        /// </summary>
        public DataEntryConnection Clone()
        {
            // MemberwiseClone keeps the runtime type, so the cast succeeds for this class and any
            // subclass. Adding to or removing from ConnectionTypes on either copy shows in the
            // other.
            DataEntryConnection newConnection = this.MemberwiseClone() as DataEntryConnection;

            return newConnection;
        }
#endregion
#region Bank Account

        [System.ComponentModel.DefaultValue("")]
        public string BankAccountNumber { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string BankAccountAddress { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string BankContact { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string BankName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string BankPhone { get; set; }

        /// <summary>
        /// Stored encrypted in SafeBankPin. The getter comes before the setter here, but the rules
        /// are the same as the other pairs.
        /// </summary>
        [XmlIgnore]
        public string BankPin
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafeBankPin))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeBankPin, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafeBankPin = string.Empty;
                }
                else
                {
                    SafeBankPin = SecurityManager.EncryptBasic(value, Key());
                }
            }

        }

        [System.ComponentModel.DefaultValue("")]
        public string BankAccountType { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string BankBranch { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string BankAccountOwner { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string BankSWIFT { get; set; }


#endregion
#region Email

        [System.ComponentModel.DefaultValue("")]
        public string EmailYourName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EmailPOP3HostName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EmailPOP3UserName { get; set; }

        [System.ComponentModel.DefaultValue(EmailAuthenticationType.Password)]
        public EmailAuthenticationType EmailPOP3Authentication { get; set; }

        [System.ComponentModel.DefaultValue(110)]
        public int EmailPOP3Port { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool EmailPOP3SSL { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EmailIMAPHostName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EmailIMAPUserName { get; set; }

        [System.ComponentModel.DefaultValue(EmailAuthenticationType.Password)]
        public EmailAuthenticationType EmailIMAPAuthentication { get; set; }

        [System.ComponentModel.DefaultValue(143)]
        public int EmailIMAPPort { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool EmailIMAPSSL { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EmailSMTPHostName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EmailSMTPUserName { get; set; }

        [System.ComponentModel.DefaultValue(EmailAuthenticationType.Password)]
        public EmailAuthenticationType EmailSMTPAuthentication { get; set; }

        [System.ComponentModel.DefaultValue(25)]
        public int EmailSMTPPort { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool EmailSMTPRequiresAuthentication { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool EmailSMTPSSL { get; set; }

        
        [System.ComponentModel.DefaultValue(false)]
        public bool EmailSMTPUseSamesAsIncoming { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool EmailSMIME { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeDepositAddress { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeDepositInstitution { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeDepositCustomerServiceNumber { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeSafeDepositBoxNumber { get; set; }

        /// <summary>
        /// Encrypted into SafeSafeDepositBoxNumber, the serialized property declared just above.
        /// </summary>
        [XmlIgnore]
        public string SafeDepositBoxNumber
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeSafeDepositBoxNumber = string.Empty;
                }
                else
                {
                    this.SafeSafeDepositBoxNumber = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
                if (string.IsNullOrEmpty(this.SafeSafeDepositBoxNumber))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeSafeDepositBoxNumber, Key());
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool PasswordForAdministrator { get; set; }

        /// <summary>
        /// Encrypted passport number. Besides serving as the store for PassportNumber, a non-empty
        /// value is what lets PassportExpiration be serialized.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string SafePassportNumber { get; set; }


        [System.ComponentModel.DefaultValue("")]
        public string PassportCountryCode { get; set; }

        [System.ComponentModel.DefaultValue(Gender.Male)]
        public Gender PassportGender { get; set; }



        [System.ComponentModel.DefaultValue("")]
        public string PassportLastName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string PassportFirstName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string PassportMiddleName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeSafeDepositPasscode { get; set; }

        /// <summary>
        /// Encrypted into SafeSafeDepositPasscode.
        /// </summary>
        [XmlIgnore]
        public string SafeDepositPasscode
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeSafeDepositPasscode = string.Empty;
                }
                else
                {
                    this.SafeSafeDepositPasscode = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
                if (string.IsNullOrEmpty(this.SafeSafeDepositPasscode))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeSafeDepositPasscode, Key());
            }
        }

        /// <summary>
        /// Ciphertext stores for the three email server passwords. The plain properties below read
        /// and write them.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string EmailIMAPEncryptedPassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EmailPOP3EncryptedPassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EmailSMTPEncryptedPassword { get; set; }

        /// <summary>
        /// Stored encrypted in EmailSMTPEncryptedPassword.
        /// </summary>
        [XmlIgnore]
        public string EmailSMTPPassword
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.EmailSMTPEncryptedPassword = string.Empty;
                }
                else
                {
                    this.EmailSMTPEncryptedPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
                if (string.IsNullOrEmpty(this.EmailSMTPEncryptedPassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.EmailSMTPEncryptedPassword, Key());
            }
        }

        /// <summary>
        /// Stored encrypted in EmailPOP3EncryptedPassword.
        /// </summary>
        [XmlIgnore]
        public string EmailPOP3Password
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.EmailPOP3EncryptedPassword = string.Empty;
                }
                else
                {
                    this.EmailPOP3EncryptedPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
                if (string.IsNullOrEmpty(this.EmailPOP3EncryptedPassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.EmailPOP3EncryptedPassword, Key());
            }
        }

        /// <summary>
        /// Stored encrypted in EmailIMAPEncryptedPassword.
        /// </summary>
        [XmlIgnore]
        public string EmailIMAPPassword
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.EmailIMAPEncryptedPassword = string.Empty;
                }
                else
                {
                    this.EmailIMAPEncryptedPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
                if (string.IsNullOrEmpty(this.EmailIMAPEncryptedPassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.EmailIMAPEncryptedPassword, Key());
            }
        }
        #endregion

        #region Web Login

        /// <summary>
        /// Encrypted store for WebPassword, the second login that the web browser properties fall
        /// back to.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string SafeWebPassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string WebDomain { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string WebUsernameHtmlElementName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string WebPasswordHtmlElementName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string WebUserName { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool WebEnableWebBrowserExtension { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool WebPasswordForAdministrator { get; set; }

		/// <summary>
		/// Second password, encrypted into SafeWebPassword. DoSetPassword and ClearCredential write
		/// it together with Password.
		/// </summary>
		[XmlIgnore]
        public string WebPassword
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeWebPassword = string.Empty;
                }
                else
                {
                    this.SafeWebPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
				if (string.IsNullOrEmpty(this.SafeWebPassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeWebPassword, Key());
            }
        }
       
        [System.ComponentModel.DefaultValue("")]
        public string FormId { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SubmitControlId{ get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool SubmitWithoutUserName{ get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EncryptedSecureNote{ get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool SecureNoteIsProtected { get; set; }

        /// <summary>
        /// The whole RTF text is encrypted as one string into EncryptedSecureNote.
        /// SecureNoteIsProtected is not consulted by this property.
        /// </summary>
        [XmlIgnore]
        public string SecureNoteRtf
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.EncryptedSecureNote = string.Empty;
                }
                else
                {
                    this.EncryptedSecureNote = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
				if (string.IsNullOrEmpty(this.EncryptedSecureNote))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.EncryptedSecureNote, Key());
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool ScriptErrorsSuppressed { get; set; }

        /// <summary>
        /// Nullable date. ShouldSerializeSoftwarePurchase leaves it out of the output when it is
        /// null.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        public DateTime? SoftwarePurchase { get; set; }

        [System.ComponentModel.DefaultValue((string)null)]
        public DateTime? SoftwareExpiration { get; set; }

        /// <summary>
        /// Only the first line of the stored serials, as returned by StringUtils.FirstLine.
        /// </summary>
        public string SoftwareSerial { get { return StringUtils.FirstLine(this.SoftwareSerials); } }
        
        [System.ComponentModel.DefaultValue("")]
        public string SoftwareSerials
        {
            get { return this.softwareSerials; }
            // Each value passes through StringUtils.ReplaceXmlLine before it is stored. Setting
            // the field directly would skip that step.
            set { this.softwareSerials = StringUtils.ReplaceXmlLine(value); }
        }

        [System.ComponentModel.DefaultValue("")]
        public string SoftwareEmail { get; set; }
	
        [System.ComponentModel.DefaultValue("")]
        public string SoftwareUserName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string Software { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string SoftwareVersion { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string SecurityQuestion1 { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string SecurityQuestion2 { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SecurityQuestion3 { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string SecurityQuestion4 { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string SecurityQuestion5 { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string SafeSecurityAnswer1 { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string SafeSecurityAnswer2 { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string SafeSecurityAnswer3 { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string SafeSecurityAnswer4 { get; set; }
        
        [System.ComponentModel.DefaultValue("")]
        public string SafeSecurityAnswer5 { get; set; }
        
		/// <summary>
		/// Each of the five answers has its own store, SafeSecurityAnswer1 to 5, with the same
		/// encrypt-on-set pattern. The questions are kept as plain text.
		/// </summary>
		[XmlIgnore]
		public string SecurityAnswer1
		{
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafeSecurityAnswer1 = string.Empty;
				}
				else
				{
					this.SafeSecurityAnswer1 = SecurityManager.EncryptBasic(value, Key());
				}
			}
			get
			{
				if (string.IsNullOrEmpty(this.SafeSecurityAnswer1))
				{
					return string.Empty;
				}
				return SecurityManager.DecryptBasic(this.SafeSecurityAnswer1, Key());
			}
		}
		
		[XmlIgnore]
		public string SecurityAnswer2
		{
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafeSecurityAnswer2 = string.Empty;
				}
				else
				{
					this.SafeSecurityAnswer2 = SecurityManager.EncryptBasic(value, Key());
				}
			}
			get
			{
				if (string.IsNullOrEmpty(this.SafeSecurityAnswer2))
				{
					return string.Empty;
				}
				return SecurityManager.DecryptBasic(this.SafeSecurityAnswer2, Key());
			}
		}
		
		[XmlIgnore]
		public string SecurityAnswer3
		{
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafeSecurityAnswer3 = string.Empty;
				}
				else
				{
					this.SafeSecurityAnswer3 = SecurityManager.EncryptBasic(value, Key());
				}
			}
			get
			{
				if (string.IsNullOrEmpty(this.SafeSecurityAnswer3))
				{
					return string.Empty;
				}
				return SecurityManager.DecryptBasic(this.SafeSecurityAnswer3, Key());
			}
		}
		
		[XmlIgnore]
		public string SecurityAnswer4
		{
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafeSecurityAnswer4 = string.Empty;
				}
				else
				{
					this.SafeSecurityAnswer4 = SecurityManager.EncryptBasic(value, Key());
				}
			}
			get
			{
				if (string.IsNullOrEmpty(this.SafeSecurityAnswer4))
				{
					return string.Empty;
				}
				return SecurityManager.DecryptBasic(this.SafeSecurityAnswer4, Key());
			}
		}
		
		[XmlIgnore]
		public string SecurityAnswer5
		{
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafeSecurityAnswer5 = string.Empty;
				}
				else
				{
					this.SafeSecurityAnswer5 = SecurityManager.EncryptBasic(value, Key());
				}
			}
			get
			{
				if (string.IsNullOrEmpty(this.SafeSecurityAnswer5))
				{
					return string.Empty;
				}
				return SecurityManager.DecryptBasic(this.SafeSecurityAnswer5, Key());
			}
		}

        [System.ComponentModel.DefaultValue(DataEntryWalletType.DriverLicense)]
        public DataEntryWalletType WalletType { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeWalletDriverLicense { get; set; }

        /// <summary>
        /// Stored encrypted in SafeWalletDriverLicense.
        /// </summary>
        [XmlIgnore]
        public string WalletDriverLicense
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeWalletDriverLicense = string.Empty;
                }
                else
                {
                    this.SafeWalletDriverLicense = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
                if (string.IsNullOrEmpty(this.SafeWalletDriverLicense))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeWalletDriverLicense, Key());
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string WalletMembership { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeWalletSocialSecurityNumber { get; set; }

        /// <summary>
        /// Stored encrypted in SafeWalletSocialSecurityNumber.
        /// </summary>
        [XmlIgnore]
        public string WalletSocialSecurityNumber
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeWalletSocialSecurityNumber = string.Empty;
                }
                else
                {
                    this.SafeWalletSocialSecurityNumber = SecurityManager.EncryptBasic(value, Key());
                }
            }
            get
            {
                if (string.IsNullOrEmpty(this.SafeWalletSocialSecurityNumber))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeWalletSocialSecurityNumber, Key());
            }
        }


        #endregion Web Login

#region CreditCard

        /// <summary>
        /// Serialized ciphertext for the card and bank plain properties declared earlier. Each must
        /// hold EncryptBasic output made with the class key, or the matching getter cannot decrypt
        /// it.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string SafeCreditCard { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeCreditCardSC { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeCreditCardPassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeCreditCardVerifiedBy { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeCreditCardSecureCode { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string SafeBankPin { get; set; }
#endregion
#endregion
#region Override

        /// <summary>
        /// Runs the base clearing first, then empties both password pairs. Each write goes through
        /// a setter, so SafePassword and SafeWebPassword become "".
        /// </summary>
        public override void ClearPassword()
        {
            base.ClearPassword();

            this.Password = string.Empty;
            this.WebPassword = string.Empty;
        }

        /// <summary>
        /// Empties domain, user name and password for both the main and the web login. The base
        /// implementation is not called here.
        /// </summary>
        public override void ClearCredential()
        {
            this.Domain = string.Empty;
            this.UserName = string.Empty;
            this.Password = string.Empty;
            this.WebDomain = string.Empty;
            this.WebUserName = string.Empty;
            this.WebPassword = string.Empty;
        }

#endregion
        
        #region Methods
        /// <summary>
        /// Single access point to KEY, used by every encrypt and decrypt call in the class.
        /// </summary>
        private static string Key()
        {
            return KEY;
        }

        /// <summary>
        /// True when any entry matches the descriptor's type and subtype. Subtypes are compared
        /// with plain string ==, so null and "" do not match each other here.
        /// </summary>
        public bool IsSelected(DataEntryConnectionTypeDescriptor connectionTypeDescriptor)
		{
		    foreach (DataEntryConnectionTypeInfo connectionTypeInfo in this.ConnectionTypeInfos)
		    {
		        if (connectionTypeInfo.DataEntryConnectionType == connectionTypeDescriptor.ConnectionType &&
		            connectionTypeInfo.SubConnectionType == connectionTypeDescriptor.SubType)
		        {
		            return true;
		        }
		    }
		
		    return false;
		}
		
		/// <summary>
		/// Matches on the main type only and ignores SubConnectionType.
		/// </summary>
		public bool HasType(DataEntryConnectionType dataEntryConnectionType)
		{
		    foreach (DataEntryConnectionTypeInfo connectionTypeInfo in this.ConnectionTypeInfos)
		    {
		        if (connectionTypeInfo.DataEntryConnectionType == dataEntryConnectionType)
		        {
		            return true;
		        }
		    }
		
		    return false;
		}
		
		/// <summary>
		/// Both subtypes pass through StringUtils.NullToEmpty before the comparison. This differs
		/// from IsSelected and the descriptor overload of Find, which compare the raw strings. It
		/// returns the first match in list order, or null.
		/// </summary>
		public DataEntryConnectionTypeInfo Find(DataEntryConnectionType connectionType, string connectionSubType)
		{
		    foreach (
		        DataEntryConnectionTypeInfo connectionTypeInfo in this.ConnectionTypeInfos)
		    {
		        if ((connectionTypeInfo.DataEntryConnectionType == connectionType) &&
		            (StringUtils.NullToEmpty(connectionTypeInfo.SubConnectionType) == StringUtils.NullToEmpty(connectionSubType)))
		        {
		            return connectionTypeInfo;
		        }
		    }
		
		    return null;
		}
		
		/// <summary>
		/// Same matching as IsSelected, but it returns the first matching entry instead of a flag,
		/// or null when nothing matches.
		/// </summary>
		public DataEntryConnectionTypeInfo Find(DataEntryConnectionTypeDescriptor connectionTypeDescriptor)
		{
		    foreach (DataEntryConnectionTypeInfo connectionTypeInfo in this.ConnectionTypeInfos)
		    {
		        if (connectionTypeInfo.DataEntryConnectionType == connectionTypeDescriptor.ConnectionType &&
		            connectionTypeInfo.SubConnectionType == connectionTypeDescriptor.SubType)
		        {
		            return connectionTypeInfo;
		        }
		    }
		
		    return null;
		}
		
		/// <summary>
		/// Uses the first entry in list order. An empty list gives Credential, so callers always
		/// get a type.
		/// </summary>
		public DataEntryConnectionType CommonConnectionType()
		{
		    if (this.ConnectionTypeInfos.Length == 0)
		    {
		        return DataEntryConnectionType.Credential;
		    }
		
		    return this.ConnectionTypeInfos[0].DataEntryConnectionType;
		}
		
		/// <summary>
		/// Returns the first entry's subtype as stored, which can be null. Only an empty list is
		/// turned into "".
		/// </summary>
		public string CommonConnectionSubType()
		{
		    if (this.ConnectionTypeInfos.Length == 0)
		    {
		        return string.Empty;
		    }
		
		    return this.ConnectionTypeInfos[0].SubConnectionType;
		}
        
        /// <summary>
        /// Accepts only DataEntry requests and ignores subConnectionType. It returns false without
        /// changing anything for other types or a null name.
        /// </summary>
        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
		{
		    if(connectionTypeValue != ConnectionType.DataEntry)
		    {
		        return false;
		    }
		
		    // Only null is rejected. An empty string is accepted and clears both user names.
		    if (userName == null)
		    {
		        return false;
		    }
		
		    // Writes both the main and the web user name so the two logins stay the same.
		    this.UserName = userName;
		    this.WebUserName = userName;
		
		    return true;
		}

        /// <summary>
        /// Same rules as DoSetUserName, applied to Domain and WebDomain.
        /// </summary>
        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            if (connectionTypeValue != ConnectionType.DataEntry)
            {
                return false;
            }

            if (domain == null)
            {
                return false;
            }

            this.Domain = domain;
            this.WebDomain = domain;

            return true;
        }

        /// <summary>
        /// Same rules as DoSetUserName. Both values go through the encrypting setters, so an empty
        /// password empties both stores.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
		{
		    if (connectionTypeValue != ConnectionType.DataEntry)
		    {
		        return false;
		    }
		
		    if (password == null)
		    {
		        return false;
		    }
		
		    this.Password = password;
		    this.WebPassword = password;
		
		    return true;
		}  

        #endregion

		/// <summary>
		/// Indicate if the Software Renewal is expired according to the current date and the expiration date!
		/// </summary>
		public bool IsExpiredSoftwareRenewal
		{
			// With no expiration date set, the software is never reported as expired.
			get
			{
                if (this.SoftwareExpiration != null)
				{
					// Lifted comparison against today at midnight, so an expiry dated today is not
					// yet expired.
					return (this.SoftwareExpiration < DateTime.Now.Date);
				}
		
				return false;
			}
		}
		
		/// <summary>
		/// Indicate if the Software Renewal is about to expire to notify the user about it!
		/// </summary>
		public bool IsExpiringSoftwareRenewal
		{
			// Returns false for expired or undated software, and when the option window is below 1
			// day.
			get
			{
		
				if (this.IsExpiredSoftwareRenewal || this.SoftwareExpiration == null)
				{
					return false;
				}
		
				if (OptionManager.Options.NotificationExpiringSoftwareRenewalDays < 1)
				{
					return false;
				}
		
				// An expiry dated today at 00:00, checked at 10:00, is not expired. The difference
				// is about -0.42 days, which truncates to 0 and falls inside any window of 1 day
				// or more.
				int day = this.GetExpirationDays(this.SoftwareExpiration);
				return day >= 0 && day <= OptionManager.Options.NotificationExpiringSoftwareRenewalDays;
			}
		}
		
		/// <summary>
		/// Whole days from now until the given date. A null date gives -1, which callers treat as
		/// outside any window.
		/// </summary>
		public int GetExpirationDays(DateTime? expiration)
		{
		    if (expiration == null)
		    {
		        return -1;
		    }
		
		    // Uses DateTime.Now, not the date alone, so the time of day counts. The cast truncates
		    // toward zero: 2.9 days gives 2, and -0.9 days gives 0.
		    return (int)(expiration.Value - DateTime.Now).TotalDays;
		}
		
		/// <summary>
		/// Follows the ShouldSerialize naming pattern. The expiry is only written when an encrypted
		/// passport number is present.
		/// </summary>
		public bool ShouldSerializePassportExpiration()
		{
		    return !string.IsNullOrEmpty(this.SafePassportNumber);
		}
		
		/// <summary>
		/// Leaves null dates out of the serialized output. The expiration check below works the
		/// same way.
		/// </summary>
		public bool ShouldSerializeSoftwarePurchase()
		{
		    return this.SoftwarePurchase != null;
		}
		
		public bool ShouldSerializeSoftwareExpiration()
		{
		    return this.SoftwareExpiration != null;
		}

        #region Browser

        /// <summary>
        /// Fixed values: this record stores no proxy settings, so it always reports the default
        /// type, port 0 and a null address.
        /// </summary>
        public MozillaNetworkProxyType MozillaProxyType
        {
            get { return MozillaNetworkProxyType.Default; }
        }

        public int ProxyPort
        {
            get { return 0; }
        }

        public string ProxyUrl
        {
            get { return null; }
        }

        /// <summary>
        /// Explicit interface member, reachable only through an IWebConnection reference. It gives
        /// the cached UrlMain instead of the raw Url.
        /// </summary>
        string IWebConnection.WebBrowserUrl
        {
            get { return this.UrlMain; }
        }

        /// <summary>
        /// A non-empty Domain wins. Otherwise WebDomain is returned, even when it is empty too.
        /// </summary>
        string IWebConnection.WebBrowserDomain
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Domain))
                {
                    return this.Domain;
                }

                return this.WebDomain;
            }
        }

        /// <summary>
        /// A non-empty UserName wins, with WebUserName as the fallback.
        /// </summary>
        string IWebConnection.WebBrowserUserName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.UserName))
                {
                    return this.UserName;
                }

                return this.WebUserName;
            }
        }

        /// <summary>
        /// Decrypts Password first and falls back to WebPassword only when Password is empty, so up
        /// to two DecryptBasic calls run per read.
        /// </summary>
        string IWebConnection.WebBrowserPassword
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Password))
                {
                    return this.Password;
                }

                return this.WebPassword;
            }
        }

        #endregion
    }
}
