/*
 * Carries the outcome of a save-permission check: a result value, the save mode, and a
 * de-duplicated list of security groups the user lacks. Adding any non-empty new group forces the
 * result to AccessDenied, so groups given to the constructor override the result passed in.
 * MissingGroupNames turns each stored group into a display name through SecurityManager on every
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CanSaveResult
    {
        public enum ResultValue
        {
            Ok,
            AccessDenied,
            GroupLocked,
        }

        /// <summary>
        /// Holds distinct, non-empty group identifiers in insertion order; callers only ever get
        /// copies of it.
        /// </summary>
        private readonly List<string> missingGroups = new List<string>();

        public CanSaveResult(ResultValue result, SaveMode mode, string[] missingGroups = null)
        {
            Result = result;
            Mode = mode;
            // Runs after Result is set so any missing group wins; e.g. new CanSaveResult(Ok, mode,
            // new[] { "a" }) ends with Result AccessDenied.
            AddMissingGroups(missingGroups);
        }

        public string[] MissingGroupNames
        {
            get
            {
                var names = new List<string>();

                // Fetched once per read and passed to each lookup rather than queried per group.
                var dsGroups = SecurityManager.GetAllGroupInfos();

                foreach (var group in MissingGroups)
                {
                    names.Add(SecurityManager.GetSecurityGroupName(group, dsGroups));
                }

                return names.ToArray();
            }
        }

        public string[] MissingGroups { get { return missingGroups.ToArray(); } }

        public SaveMode Mode { get; private set; }

        public ResultValue Result { get; set; }

        public void AddMissingGroup(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            if (missingGroups.Exists(s => s == name))
            {
                return;
            }

            missingGroups.Add(name);
            // Reached only when a new group was actually added; duplicates and empty names leave
            // Result unchanged.
            Result = ResultValue.AccessDenied;
        }

        public void AddMissingGroups(string[] names)
        {
            if (Utils.ArrayUtils.IsNullOrEmpty(names))
            {
                return;
            }

            foreach (var item in names)
            {
                AddMissingGroup(item);
            }
        }
    }
}
