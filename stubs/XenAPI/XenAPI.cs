// Stand-in for the XenServer SDK (XenAPI). It speaks the XenAPI XML-RPC protocol over HTTP for the
// calls the program makes: sign-in and sign-out, reading hosts, metrics, storage and virtual
// machines, and the virtual machine power operations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace XenAPI
{
    public enum API_Version
    {
        API_1_3
    }

    public enum vm_operations
    {
        start,
        pause,
        unpause,
        clean_shutdown,
        clean_reboot,
        hard_shutdown,
        hard_reboot,
        suspend,
        resume,
        unknown
    }

    public enum vm_power_state
    {
        Halted,
        Paused,
        Running,
        Suspended,
        unknown
    }

    public class Failure : Exception
    {
        public Failure(string[] errorDescription)
            : base(string.Join(" ", errorDescription))
        {
            this.ErrorDescription = errorDescription;
        }

        public string[] ErrorDescription { get; private set; }
    }

    public class XenRef<T>
    {
        public XenRef(string opaqueRef)
        {
            this.opaque_ref = opaqueRef;
        }

        public string opaque_ref { get; private set; }

        public override string ToString()
        {
            return this.opaque_ref;
        }
    }

    public class Session
    {
        private readonly string url;
        private string reference;

        public Session(string host, int port)
        {
            this.url = "http://" + host + ":" + port.ToString(CultureInfo.InvariantCulture) + "/";
        }

        public void login_with_password(string username, string password, API_Version version)
        {
            // The version argument is ignored and "1.3" is always sent, while the XenServer SDK
            // sends the string for the version it is given; API_1_3 is the only value this stub
            // defines.
            this.reference = (string)this.Call("session.login_with_password", false, username, password, "1.3");
        }

        public void logout()
        {
            this.Call("session.logout", true);
            this.reference = null;
        }

        internal object Call(string method, bool withSession, params object[] parameters)
        {
            var args = new List<object>();
            if (withSession)
            {
                args.Add(this.reference);
            }

            args.AddRange(parameters);
            var request = new XElement("methodCall",
                                       new XElement("methodName", method),
                                       new XElement("params", args.Select(a => new XElement("param", Encode(a)))));
            string response;
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml";
                client.Encoding = Encoding.UTF8;
                response = client.UploadString(this.url, request.ToString());
            }

            XElement root = XDocument.Parse(response).Root;
            XElement fault = root.Element("fault");
            if (fault != null)
            {
                var values = (Dictionary<string, object>)Decode(fault.Element("value"));
                throw new Failure(new[] { Convert.ToString(values["faultString"]) });
            }

            var result = (Dictionary<string, object>)Decode(root.Element("params").Element("param").Element("value"));
            if (Convert.ToString(result["Status"]) != "Success")
            {
                throw new Failure(((object[])result["ErrorDescription"]).Select(Convert.ToString).ToArray());
            }

            return result.ContainsKey("Value") ? result["Value"] : null;
        }

        private static XElement Encode(object value)
        {
            if (value is bool)
            {
                return new XElement("value", new XElement("boolean", (bool)value ? "1" : "0"));
            }

            return new XElement("value", new XElement("string", Convert.ToString(value, CultureInfo.InvariantCulture)));
        }

        private static object Decode(XElement value)
        {
            XElement typed = value.Elements().FirstOrDefault();
            if (typed == null)
            {
                return value.Value;
            }

            switch (typed.Name.LocalName)
            {
                case "struct":
                    return typed.Elements("member").ToDictionary(m => m.Element("name").Value, m => Decode(m.Element("value")));
                case "array":
                    return typed.Element("data").Elements("value").Select(Decode).ToArray();
                case "boolean":
                    return typed.Value == "1";
                case "int":
                case "i4":
                    return long.Parse(typed.Value, CultureInfo.InvariantCulture);
                case "double":
                    return double.Parse(typed.Value, CultureInfo.InvariantCulture);
                case "dateTime.iso8601":
                    return DateTime.ParseExact(typed.Value.TrimEnd('Z'), new[] { "yyyyMMdd'T'HH:mm:ss", "yyyy-MM-dd'T'HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                default:
                    return typed.Value;
            }
        }
    }

    /// <summary>
    /// Reads the fields of an XenAPI record; 64-bit numbers travel as strings.
    /// </summary>
    internal sealed class Record
    {
        private readonly Dictionary<string, object> values;

        public Record(object value)
        {
            this.values = (Dictionary<string, object>)value;
        }

        public static List<XenRef<T>> Refs<T>(object value)
        {
            return ((object[])value).Select(v => new XenRef<T>(Convert.ToString(v))).ToList();
        }

        public bool Bool(string name)
        {
            object value = this.Get(name);
            return value is bool ? (bool)value : Convert.ToString(value) == "true";
        }

        public DateTime Date(string name)
        {
            object value = this.Get(name);
            return value is DateTime ? (DateTime)value : DateTime.MinValue;
        }

        public Dictionary<string, string> Map(string name)
        {
            var map = this.Get(name) as Dictionary<string, object>;
            return map == null ? new Dictionary<string, string>() : map.ToDictionary(p => p.Key, p => Convert.ToString(p.Value));
        }

        public long Number(string name)
        {
            long result;
            long.TryParse(Convert.ToString(this.Get(name), CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
            return result;
        }

        public XenRef<T> Ref<T>(string name)
        {
            return new XenRef<T>(this.Text(name));
        }

        public string[] Strings(string name)
        {
            var array = this.Get(name) as object[];
            return array == null ? new string[0] : array.Select(Convert.ToString).ToArray();
        }

        public string Text(string name)
        {
            return Convert.ToString(this.Get(name), CultureInfo.InvariantCulture);
        }

        public TEnum Enum<TEnum>(string name, TEnum fallback) where TEnum : struct
        {
            TEnum result;
            return System.Enum.TryParse(this.Text(name), true, out result) ? result : fallback;
        }

        private object Get(string name)
        {
            object value;
            return this.values.TryGetValue(name, out value) ? value : null;
        }
    }

    public class Host
    {
        public string edition;
        public string name_description;
        public string name_label;
        public Dictionary<string, string> software_version;

        public static List<XenRef<Host>> get_all(Session session)
        {
            return Record.Refs<Host>(session.Call("host.get_all", true));
        }

        public static XenRef<Host_metrics> get_metrics(Session session, XenRef<Host> host)
        {
            return new XenRef<Host_metrics>((string)session.Call("host.get_metrics", true, host.opaque_ref));
        }

        public static Host get_record(Session session, XenRef<Host> host)
        {
            var record = new Record(session.Call("host.get_record", true, host.opaque_ref));
            // Only these four fields are filled and the rest of the host record is left unset,
            // while the SDK's Host.get_record fills every field.
            return new Host
                       {
                           name_label = record.Text("name_label"),
                           name_description = record.Text("name_description"),
                           edition = record.Text("edition"),
                           software_version = record.Map("software_version")
                       };
        }
    }

    public class Host_metrics
    {
        public long memory_free;
        public long memory_total;

        public static Host_metrics get_record(Session session, XenRef<Host_metrics> metrics)
        {
            var record = new Record(session.Call("host_metrics.get_record", true, metrics.opaque_ref));
            return new Host_metrics { memory_free = record.Number("memory_free"), memory_total = record.Number("memory_total") };
        }
    }

    public class SR
    {
        public string content_type;
        public string name_description;
        public string name_label;
        public long physical_size;
        public long physical_utilisation;

        public static List<XenRef<SR>> get_all(Session session)
        {
            return Record.Refs<SR>(session.Call("SR.get_all", true));
        }

        public static SR get_record(Session session, XenRef<SR> sr)
        {
            var record = new Record(session.Call("SR.get_record", true, sr.opaque_ref));
            // Only five fields of the storage record are read, while the SDK's SR.get_record fills
            // every field.
            return new SR
                       {
                           content_type = record.Text("content_type"),
                           name_label = record.Text("name_label"),
                           name_description = record.Text("name_description"),
                           physical_size = record.Number("physical_size"),
                           physical_utilisation = record.Number("physical_utilisation")
                       };
        }
    }

    public class VM_metrics
    {
        public DateTime start_time;

        public static VM_metrics get_record(Session session, XenRef<VM_metrics> metrics)
        {
            var record = new Record(session.Call("VM_metrics.get_record", true, metrics.opaque_ref));
            return new VM_metrics { start_time = record.Date("start_time") };
        }
    }

    public class VM_guest_metrics
    {
        public Dictionary<string, string> os_version;

        public static VM_guest_metrics get_record(Session session, XenRef<VM_guest_metrics> metrics)
        {
            var record = new Record(session.Call("VM_guest_metrics.get_record", true, metrics.opaque_ref));
            return new VM_guest_metrics { os_version = record.Map("os_version") };
        }
    }

    public class VM
    {
        public List<vm_operations> allowed_operations;
        public XenRef<VM_guest_metrics> guest_metrics;
        public bool is_a_template;
        public bool is_control_domain;
        public XenRef<VM_metrics> metrics;
        public string name_description;
        public string name_label;
        public vm_power_state power_state;
        public string[] tags;

        public static List<XenRef<VM>> get_all(Session session)
        {
            return Record.Refs<VM>(session.Call("VM.get_all", true));
        }

        public static VM get_record(Session session, XenRef<VM> vm)
        {
            var record = new Record(session.Call("VM.get_record", true, vm.opaque_ref));
            // Only these nine fields are read, while the SDK's VM.get_record fills every field of
            // the record.
            return new VM
                       {
                           allowed_operations = record.Strings("allowed_operations").Select(o => ParseOperation(o)).ToList(),
                           guest_metrics = record.Ref<VM_guest_metrics>("guest_metrics"),
                           is_a_template = record.Bool("is_a_template"),
                           is_control_domain = record.Bool("is_control_domain"),
                           metrics = record.Ref<VM_metrics>("metrics"),
                           name_description = record.Text("name_description"),
                           name_label = record.Text("name_label"),
                           power_state = record.Enum("power_state", vm_power_state.unknown),
                           tags = record.Strings("tags")
                       };
        }

        public static void assert_operation_valid(Session session, XenRef<VM> vm, vm_operations operation)
        {
            session.Call("VM.assert_operation_valid", true, vm.opaque_ref, operation.ToString());
        }

        public static void clean_reboot(Session session, XenRef<VM> vm)
        {
            session.Call("VM.clean_reboot", true, vm.opaque_ref);
        }

        public static void clean_shutdown(Session session, XenRef<VM> vm)
        {
            session.Call("VM.clean_shutdown", true, vm.opaque_ref);
        }

        public static void hard_reboot(Session session, XenRef<VM> vm)
        {
            session.Call("VM.hard_reboot", true, vm.opaque_ref);
        }

        public static void hard_shutdown(Session session, XenRef<VM> vm)
        {
            session.Call("VM.hard_shutdown", true, vm.opaque_ref);
        }

        public static void pause(Session session, XenRef<VM> vm)
        {
            session.Call("VM.pause", true, vm.opaque_ref);
        }

        public static void resume(Session session, XenRef<VM> vm, bool startPaused, bool force)
        {
            session.Call("VM.resume", true, vm.opaque_ref, startPaused, force);
        }

        public static void start(Session session, XenRef<VM> vm, bool startPaused, bool force)
        {
            session.Call("VM.start", true, vm.opaque_ref, startPaused, force);
        }

        public static void suspend(Session session, XenRef<VM> vm)
        {
            session.Call("VM.suspend", true, vm.opaque_ref);
        }

        public static void unpause(Session session, XenRef<VM> vm)
        {
            session.Call("VM.unpause", true, vm.opaque_ref);
        }

        private static vm_operations ParseOperation(string value)
        {
            vm_operations result;
            return System.Enum.TryParse(value, out result) ? result : vm_operations.unknown;
        }
    }
}
