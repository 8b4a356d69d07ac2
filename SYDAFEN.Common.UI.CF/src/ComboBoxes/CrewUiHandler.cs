/*
 * Fills a set of crew combo boxes from a crew lookup list and keeps the site visit header's crew
 * responsibilities in step with what is picked. InitializeCrewComboBoxes must run first: it stores
 * the crew list that UpdateHelperCrewName searches, binds each box to a list chosen by its Tag,
 * preselects from the header, and only then attaches the selection handler. Each box's Tag is a
 * responsibility code that ties it to the header entry with the same Responsibility. Unregistered
 * helpers picked in a box are kept by first and last name with no CrewMemberId, and registered
 * crew by CrewMemberId with no names.
 */
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.ComboBoxes
{

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Domain.Enum;
    using Processor.Data;
    using Utility.Extensions;
    using SYDAFEN.Common.ViewModel.Model.Lookup;
    using SYDAFEN.Common.ViewModel.Model.Site;

    public class CrewUiHandler
    {
        protected readonly IGlobal _Global;

        private readonly SiteVisitSequence _siteVisitSequence;

        public CrewUiHandler(IGlobal global, SiteVisitSequence siteVisitSequence)
        {
            _Global = global;
            _siteVisitSequence = siteVisitSequence;
        }

        /// <summary>
        /// Looked up through _Global on every access rather than stored.
        /// </summary>
        private VriHeaderVm Header
        {
            get
            {
                return _Global.VriHeaderVm(_siteVisitSequence);
            }
        }

        /// <summary>
        /// Adds a copy of crew unless an entry with the same Id is already in list; a null crew is
        /// ignored.
        /// </summary>
        private void EnsureCrewInList(CrewMemberLookup crew, List<CrewMemberLookup> list)
        {
            if (crew == null) return;
            if (list.FirstOrDefault(ec => ec.Id == crew.Id) == null)
                list.Add(new CrewMemberLookup { FullName = crew.FullName, Id = crew.Id, Certifications = crew.Certifications, IsUnregisteredCrew = crew.IsUnregisteredCrew });
        }

        /// <summary>
        /// Holds the caller's own list, not a copy, so helpers added below also appear in it.
        /// </summary>
        private List<CrewMemberLookup> _crewMembers;

        public void InitializeCrewComboBoxes(List<CrewMemberLookup> allCrew, MetadataComboBox[] cbs)
        {
            _crewMembers = allCrew;
            var ecoCrewMembers = _crewMembers.Where(cm => cm.Certifications.Any(cert => cert == "E")).ToList();

            // treeCerts is a string, so Contains is a substring test: for a ground call, "O", "P"
            // and "OP" all qualify.
            var treeCerts = _Global.SiteVisit.SitePurpose.IsGroundCall() ? "OP" : "TL";
            var treeCrewMembers = _crewMembers.Where(cm => cm.Certifications.Any(cert => treeCerts.Contains(cert))).ToList();

            // The blank Guid.Empty row is the "no crew" choice that the handler turns into
            // removing the responsibility; the full crew list gets no such row.
            ecoCrewMembers.Insert(0, new CrewMemberLookup { FullName = string.Empty, Id = Guid.Empty, Certifications = new List<string>() });
            treeCrewMembers.Insert(0, new CrewMemberLookup { FullName = string.Empty, Id = Guid.Empty, Certifications = new List<string>() });

            // allow for the addition of helpers not found in certified crew list
            foreach (var crew in Header.CrewMemberResponsibilities)
            {
                // Unregistered helpers are matched by full name, not Id; a missing one gets a
                // lookup with a fresh Guid in _crewMembers so full-list boxes can show and
                // preselect it.
                if (crew.Responsibility.StartsWith("HELPER") && crew.IsUnregisteredCrew)
                {
                    var helper = _crewMembers.FirstOrDefault(c => c.FullName == crew.FullName);
                    if (helper == null)
                    {
                        helper = new CrewMemberLookup { Id = Guid.NewGuid(), Certifications = null, FullName = crew.FullName, IsUnregisteredCrew = true };
                        EnsureCrewInList(helper, _crewMembers);
                        crew.TrackingOff();
                        crew.CrewMemberId = helper.Id;
                        crew.TrackingOn();
                    }
                    else
                    {
                        crew.TrackingOff();
                        crew.CrewMemberId = helper.Id;
                        crew.TrackingOn();
                    }
                }
                else
                {
                    // An assigned member is added to the filtered list even without the
                    // certification, so the current assignment can still be selected; an unknown
                    // Id gives null and is skipped.
                    var member = _crewMembers.Find(c => c.Id == crew.CrewMemberId);
                    switch (crew.Responsibility)
                    {
                        case "ECO RESP":
                        case "SI RESP":
                        case "CWD RESP":
                            EnsureCrewInList(member, ecoCrewMembers);
                            break;
                        case "TREE RESP":
                            EnsureCrewInList(member, treeCrewMembers);
                            break;
                    }
                }
            }

            cbs.ForEach(cb =>
            {
                var certf = (string)cb.Tag;
                var source = new BindingSource();
                // ECO, SI and CWD boxes get the E-certified list, TREE RESP the tree list, and any
                // other tag, such as a helper box, the full list.
                source.DataSource = (certf == "ECO RESP"
                    || certf == "SI RESP"
                    || certf == "CWD RESP"
                        ? ecoCrewMembers
                        : certf == "TREE RESP"
                            ? treeCrewMembers
                            : _crewMembers);
                cb.DataSource = source;
                cb.DisplayMember = "FullName";
                cb.ValueMember = "Id";
            });

            // Gives, for each responsibility code in the header, the name of the crew member whose
            // Id it holds.
            var defaultValues =
                from crewMember in _crewMembers
                join responsibility in Header.CrewMemberResponsibilities
                    on crewMember.Id equals responsibility.CrewMemberId
                select new { FullName = crewMember.FullName, SiteVisitResponsibilityCode = responsibility.Responsibility };

            var defaultValueCollection = from cb in cbs
                                         join crewMember in defaultValues
                                             on cb.Tag.ToString() equals crewMember.SiteVisitResponsibilityCode
                                         select new { cb, crewMember };

            defaultValueCollection.ForEach(box =>
                {
					// FindString matches the first item whose text starts with the name, so "Ann
					// Lee" can select "Ann Leeds" if that is listed first; no match gives -1.
					box.cb.SelectedIndex = box.cb.FindString(box.crewMember.FullName);
                });

            cbs.ForEach(cb =>
                {
                    // Attached after the defaults are set, so preselecting does not run the
                    // handler.
                    cb.SelectedIndexChanged += OnCbCrewResponsibilitiesSelectedIndexChanged;
                    if (cb.SelectedIndex == -1)
                    {
                        // SingleOrDefault throws if more than one responsibility has this box's
                        // tag; with none there is nothing to remove.
                        var respVm = Header.CrewMemberResponsibilities.SingleOrDefault(r => r.Responsibility == (string)cb.Tag);
                        if (respVm != null)
                            Header.CrewMemberResponsibilities.Remove(respVm);
                    }
                });
        }

        // For Unregistered Crew Names.
        private void OnCbCrewResponsibilitiesSelectedIndexChanged(object sender, EventArgs e)
        {
            var box = (ComboBox)sender;

            var siteVisitResponsibility = (string)((sender as ComboBox).Tag);
            var helper = Header.CrewMemberResponsibilities.FirstOrDefault(c => c.Responsibility == siteVisitResponsibility);

            // A null selection or the blank Guid.Empty row counts as no crew and removes the
            // entry.
            if (box.SelectedItem != null && ((CrewMemberLookup)box.SelectedItem).Id != Guid.Empty)
            {
                // Crew member in combo box was selected
                var member = box.SelectedItem as CrewMemberLookup;
                var memberId = member.Id;

                if (helper != null)
                {
                    // Helper already exists, set member id
                    helper.CrewMemberId = memberId;
                }
                else
                {
                    // Helper does not exist, create a new one
                    helper = new CrewMemberResponsibilityVm
                    {
                        CrewMemberId = memberId,
                        IsUnregisteredCrew = member.IsUnregisteredCrew,
                        SiteVisitId = Header.SiteVisitId,
                        Responsibility = siteVisitResponsibility
                    };
                    Header.CrewMemberResponsibilities.Add(helper);
                }

                helper.IsUnregisteredCrew = member.IsUnregisteredCrew;

                // If it already a member of the crew, don't split the name
                if (helper.IsUnregisteredCrew)
                {
                    // The Id copied above is cleared again for unregistered helpers; the name is
                    // split only if it differs from FullName ignoring case.
                    helper.CrewMemberId = null;

                    if (!string.Equals(helper.FullName, member.FullName, StringComparison.InvariantCultureIgnoreCase))
                        SplitNameText(helper, member.FullName);
                }
                else
                {
                    // A registered member is known by CrewMemberId alone, so names from an earlier
                    // helper entry are cleared.
                    helper.FirstName = null;
                    helper.LastName = null;
                }
            }
            else
            {
                // No crew member from combo box was selected
                if (helper != null)
                {
                    Header.CrewMemberResponsibilities.Remove(helper);
                }
            }
        }

        /// <summary>
        /// "Ana Maria Cruz" gives FirstName "Ana" and LastName "Maria Cruz"; the last name, or the
        /// whole name when there is no space, is cut to 50 characters. A blank name clears both.
        /// </summary>
        private void SplitNameText(CrewMemberResponsibilityVm helper, string name)
        {
            name = name.Trim();
            if (name.Length == 0)
            {
                helper.FirstName = null;
                helper.LastName = null;
                return;
            }

            var firstSpace = name.IndexOf(' ');
            // After Trim the name cannot start with a space, so firstSpace is -1 or above 0.
            if (firstSpace > 0)
            {
                helper.FirstName = name.Substring(0, firstSpace);
                helper.LastName = name.Substring(firstSpace + 1, Math.Min(name.Length - firstSpace - 1, 50));
            }
            else
            {
                helper.FirstName = name.Substring(0, Math.Min(name.Length, 50));
                helper.LastName = null;
            }
        }

        /// <summary>
        /// For Helper Edit 
        /// </summary> 

        public void UpdateHelperCrewName(string name, string responsibility)
        {
            // An empty name clears the names but keeps the entry; otherwise a missing entry is
            // created and marked unregistered before the split.
            var helper = Header.CrewMemberResponsibilities.FirstOrDefault(crew => crew.Responsibility == responsibility);

            if (name.IsNullOrEmpty())
            {
                if (helper != null)
                {
                    helper.FirstName = null;
                    helper.LastName = null;
                }

                return;
            }

            if (helper == null)
            {
                helper = new CrewMemberResponsibilityVm
                {
                    IsUnregisteredCrew = true,
                    Responsibility = responsibility,
                    SiteVisitId = Header.SiteVisitId
                };
                Header.CrewMemberResponsibilities.Add(helper);
            }

            helper.IsUnregisteredCrew = true;
            SplitNameText(helper, name);

            // Check if name is an existing crew member!
            var crewMember = _crewMembers.FirstOrDefault(c => string.Equals(c.FullName, helper.FullName, StringComparison.InvariantCultureIgnoreCase));
            if (crewMember != null)
            {
                if (!crewMember.IsUnregisteredCrew)
                {
                    helper.FirstName = null;
                    helper.LastName = null;
                    helper.IsUnregisteredCrew = false;
                }
                helper.CrewMemberId = crewMember.Id;
            }
        }
    }
}
