/*
 * Builds a per-group table of add, edit, delete and view rights from a user's groups and deny
 * lists, and reports it back as deny lists. The constructor creates one RoleSecurityGroupDetail
 * for each group in userInfo.GroupInfos. In each detail, a right is true unless the group name
 * appears, ignoring case, in the matching deny list of the user's custom security object. Merge
 * folds further group rights into the table by OR-ing them, so a right granted by any merged entry
 * wins. DenyAdd, DenyEdit and DenyDelete list the IDs whose right is false.
 */
using System;
using System.Collections.Generic;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RoleSecurityGroupDetail
    {
        public RoleSecurityGroupDetail(string id)
        {
            this.ID = id;
        }

        /// <summary>
        /// Each flag starts false, and CanView is set only by Merge, and only on a detail that
        /// already exists.
        /// </summary>
        public bool CanAdd { get; set; }
        public bool CanDelete { get; set; }
        public bool CanEdit { get; set; }
        public bool CanView { get; set; }
        public string ID { get; set; }
    }

    public class RoleSecurityGroupDetails
    {
        private readonly List<RoleSecurityGroupDetail> details = new List<RoleSecurityGroupDetail>();

        private readonly List<string> roleGroups = new List<string>();

        public RoleSecurityGroupDetails(UserInfo userInfo)
        {
            // With no groups, both lists stay empty and the custom security object is never
            // fetched.
            if (userInfo.GroupInfos == null) return;
            var customSecurity = userInfo.GetCustomSecurityObject();
            foreach (var group in userInfo.GroupInfos)
            {
                this.roleGroups.Add(group);
                this.details.Add(this.CreateSecurityGroupDetail(group, customSecurity.DenyAdd, customSecurity.DenyEdit, customSecurity.DenyDelete));
            }
        }

        public string[] DenyAdd
        {
            get
            {
                var result = new List<string>();
                foreach (var detail in this.details)
                {
                    // A detail is listed when its right is false, so IDs come out in the order the
                    // details were added.
                    if (!detail.CanAdd) result.Add(detail.ID);
                }
                return result.ToArray();
            }
        }

        public string[] DenyDelete
        {
            get
            {
                var result = new List<string>();
                foreach (var detail in this.details)
                {
                    if (!detail.CanDelete) result.Add(detail.ID);
                }
                return result.ToArray();
            }
        }

        public string[] DenyEdit
        {
            get
            {
                var result = new List<string>();
                foreach (var detail in this.details)
                {
                    if (!detail.CanEdit) result.Add(detail.ID);
                }
                return result.ToArray();
            }
        }

        public string[] Groups
        {
            get
            {
                return this.roleGroups.ToArray();
            }
        }

        public void Merge(string group, string[] denyAdd, string[] denyEdit, string[] denyDelete)
        {
            // This Contains check is case-sensitive, while the deny matching in GroupExists
            // ignores case.
            if (!this.roleGroups.Contains(group)) this.roleGroups.Add(group);
            var newDetail = this.CreateSecurityGroupDetail(group, denyAdd, denyEdit, denyDelete);
            this.Merge(newDetail);
        }

        private static bool GroupExists(string group, IEnumerable<string> denyAdd)
        {
            foreach (var detail in denyAdd)
            {
                if (StringUtils.AreCaseInsensitiveEquals(group, detail)) return true;
            }
            return false;
        }

        private RoleSecurityGroupDetail CreateSecurityGroupDetail(string group, IEnumerable<string> denyAdd, IEnumerable<string> denyEdit, IEnumerable<string> denyDelete)
        {
            var result = new RoleSecurityGroupDetail(group)
            {
                CanAdd = !GroupExists(group, denyAdd),
                CanEdit = !GroupExists(group, denyEdit),
                CanDelete = !GroupExists(group, denyDelete)
            };
            return result;
        }

        private void Merge(RoleSecurityGroupDetail detail)
        {
            // IDs are compared with ordinal ==, so groups that differ only in case get separate
            // details. When a match exists, each right becomes true if either side grants it; for
            // example, an existing CanAdd of false merged with a new CanAdd of true gives true.
            var existing = this.details.Find((groupDetail) => groupDetail.ID == detail.ID);
            if (existing == null)
            {
                this.details.Add(detail);
                return;
            }
            existing.CanAdd = existing.CanAdd || detail.CanAdd;
            existing.CanEdit = existing.CanEdit || detail.CanEdit;
            existing.CanDelete = existing.CanDelete || detail.CanDelete;
            existing.CanView = true;
        }
    }
}
