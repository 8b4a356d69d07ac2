using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.ViewModel.Model.Lookup;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.UI.ComboBoxes
{
    /// <summary>
    /// This handles crew code combo box UI operations.  Due to the complexity of confusion
    /// around the crew combo boxes, these have been encapsulated within this class.  Basically
    /// there are three types of pick list combo boxes ("helpers", "eco" and "tree" specific). Each
    /// combo box has all available crew members
    ///     1) "helpers" list are unfiltered
    ///     2) For eco and tree, the list is filtered to those crew with the given certification:
    ///          ECO = 'E' and tree = ('TL' or 'OP') 
    /// We keep three lookup lists to cover each of these scenarios which we bind to each appropriate
    /// ComboBox using the Tag property values to match with the right list to bind to.
    /// </summary>
    public class CrewUiHandler
    {
        protected readonly IGlobal _Global;
        List<CrewMemberLookup> _crewMembers;
        readonly SiteVisitSequence _siteVisitSequence;

        public CrewUiHandler(IGlobal global, SiteVisitSequence siteVisitSequence)
        {
            _Global = global;
            _siteVisitSequence = siteVisitSequence;
        }

        private VriHeaderVm Header
        {
            get
            {
                return _Global.VriHeaderVm(_siteVisitSequence);
            }
        }

        /// <summary>
        /// If the given crew member is not in the given list, add him/her to it.
        /// </summary>
        private void EnsureCrewInList(CrewMemberLookup crew, ICollection<CrewMemberLookup> list)
        {
            // A null crew is ignored, which covers a responsibility whose member is not in the
            // lookup.
            if (crew == null)
            {
                return;
            }
            // Matching is by Id only, and the copy added keeps the lookup's name, certifications
            // and unregistered flag.
            if (list.FirstOrDefault(ec => ec.Id == crew.Id) == null)
            {
                list.Add(new CrewMemberLookup { FullName = crew.FullName, Id = crew.Id, Certifications = crew.Certifications, IsUnregisteredCrew = crew.IsUnregisteredCrew });
            } 
        }

        /// <summary>
        /// Initializes the crew combo boxes from the given list of crew members.
        /// </summary>
        /// <param name="allCrew">List of all crew members</param>
        /// <param name="cbs">Array of all crewcode combo boxes keyed off of their tag value</param>
        public void InitializeCrewComboBoxes(List<CrewMemberLookup> allCrew, params MetadataComboBox[] cbs)
        {
            List<CrewMemberLookup> ecoCrewMembers;
            List<CrewMemberLookup> treeCrewMembers;

            // The caller's list is kept by reference, so unregistered helpers added below also
            // appear in it.
            _crewMembers = allCrew;

            // Build lookup lists for each of the three different combo box types
            ecoCrewMembers = _crewMembers.Where(cm => cm.Certifications.Any(cert => cert == "E")).ToList();
            // Ground-call visits use the OP certification, others TL; Contains is a substring
            // test, so "T", "L", "O", "P" and "" also match.
            var treeCerts = _Global.SiteVisit.SitePurpose.IsGroundCall() ? "OP" : "TL";
            treeCrewMembers = _crewMembers.Where(cm => cm.Certifications.Any(cert => treeCerts.Contains(cert))).ToList();

            // A blank entry with an empty Id heads each filtered list so a responsibility can be
            // cleared; the change handler treats Guid.Empty as no selection.
            ecoCrewMembers.Insert(0, new CrewMemberLookup
            {
                FullName = String.Empty,
                Id = Guid.Empty,
                Certifications = new List<string>()
            });
            treeCrewMembers.Insert(0, new CrewMemberLookup
            {
                FullName = String.Empty,
                Id = Guid.Empty,
                Certifications = new List<string>()
            });

            // Set the "unregistered crew" member required information.
            foreach (var crew in Header.CrewMemberResponsibilities)
            {
                // Unregistered helpers are matched by exact full name, otherwise given a new Id so
                // the combo box can show and select them.
                if (crew.Responsibility.StartsWith("HELPER") && crew.IsUnregisteredCrew)
                {
                    var match = _crewMembers.FirstOrDefault(c => c.FullName == crew.FullName);
                    if (match == null)  // if we did not have a match, create a new id and add it to the list of crew members
                    {
                        var newCrew = new CrewMemberLookup
                                          {
                                              Id = Guid.NewGuid(),
                                              Certifications = null,
                                              FullName = crew.FullName,
                                              IsUnregisteredCrew = true
                                          };
                        EnsureCrewInList(newCrew, _crewMembers);
                        // Tracking is off around these Id writes so assigning a display Id is not
                        // recorded as a user edit.
                        crew.TrackingOff();
                        crew.CrewMemberId = newCrew.Id;
                        crew.TrackingOn();
                    }
                    else    // err on not updating isUnregisterdCrew unless found
                    {
                        crew.TrackingOff();
                        crew.CrewMemberId = match.Id;
                        crew.TrackingOn();
                    }
                }
                else
                {
                    var matchCrew = _crewMembers.Find(c => c.Id == crew.CrewMemberId);
                    switch (crew.Responsibility)
                    {
                        case "ECO RESP":
                        case "SI RESP":
                        case "CWD RESP":
                            // A member already assigned to a role keeps appearing even if they
                            // lack the certification the list filters on.
                            EnsureCrewInList(matchCrew, ecoCrewMembers);
                            break;
                        case "TREE RESP":
                            EnsureCrewInList(matchCrew, treeCrewMembers);
                            break;
                    }
                }
            }

            // Bind the crew combo boxes to the appropriate lists
            cbs.ForEach(
                cb =>
                    {
                        // The Tag must be the responsibility code string; it picks which list each
                        // box binds to.
                        string controlName = (string) cb.Tag;
                        BindingSource bindingSource = new BindingSource
                                                          {
                                                              DataSource = controlName == "ECO RESP" || controlName == "SI RESP" || controlName == "CWD RESP"
                                                                               ? ecoCrewMembers
                                                                               : controlName == "TREE RESP"
                                                                                     ? treeCrewMembers
                                                                                     : _crewMembers
                                                          };
                        cb.DataSource = bindingSource; 
                        cb.DisplayMember = "FullName";
                        cb.ValueMember = "Id";
                    });

            // And register selectedIndexChanged handlers for all crew  comboboxes.
            var crewResponsibilities = from crewMember in _crewMembers
                                       join responsibility in Header.CrewMemberResponsibilities
                                           on crewMember.Id equals responsibility.CrewMemberId
                                       select new
                                       {
                                           crewMember.FullName,
                                           SiteVisitResponsibilityCode = responsibility.Responsibility
                                       };

            // Each box selects the member whose responsibility code matches its Tag, by exact
            // display name; no match gives -1.
            cbs.Join(crewResponsibilities, cb => cb.Tag.ToString(), crewMember => crewMember.SiteVisitResponsibilityCode, (cb, crewMember) =>
                                                                                                                  new { cb, crewMember })
                                            .ForEach(box => box.cb.SelectedIndex = box.cb.FindStringExact(box.crewMember.FullName));

            // Register changed event handler for all crew code combo boxes.
            cbs.ForEach(cb =>
                            {
                                cb.SelectedIndexChanged += OnCbCrewResponsibilitiesSelectedIndexChanged;
                                // SingleOrDefault throws if the box has more than one responsibility
                                // record with its Tag; with none there is nothing to remove.
                                if (cb.SelectedIndex == -1)      // By default, remove it if it is empty.
                                {
                                    var respVm =
                                        Header.CrewMemberResponsibilities.SingleOrDefault(r =>
                                                                                 {
                                                                                     string crewResp = (string) cb.Tag;
                                                                                     return r.Responsibility == crewResp;
                                                                                 });
                                    if (respVm != null)
                                    {
                                        Header.CrewMemberResponsibilities.Remove(respVm);
                                    }
                                }
                            });
        }

        /// <summary>
        /// Update the given crew by splitting the give name into the first and last parts.
        /// </summary>
        /// <param name="helper">The crew to update</param>
        /// <param name="name">The full name to split</param>
        private void SplitNameText(CrewMemberResponsibilityVm helper, string name)
        {
            // Example: "Ann Marie Lee" gives first "Ann" and last "Marie Lee"; each part is capped
            // at 50 characters only where Math.Min applies.
            string crewMemberName = name.Trim();

            if (crewMemberName.Length == 0)
            {
                helper.FirstName = null;
                helper.LastName = null;
            }
            else
            {
                int pos = crewMemberName.IndexOf(' ');
                // pos is never 0 after Trim, so a space always splits the name.
                if (pos > 0)
                {
                    helper.FirstName = crewMemberName.Substring(0, pos);
                    helper.LastName = crewMemberName.Substring(pos + 1, Math.Min(crewMemberName.Length - pos - 1, 50));
                }
                else
                {
                    helper.FirstName = crewMemberName.Substring(0, Math.Min(crewMemberName.Length, 50));
                    helper.LastName = null;
                }
            }
        }

        /// <summary>
        /// this is called when the "Helpers" box text is changed at all by a user. In this case, the 
        /// comboBox can only be a "helper" type, so all we are worried about is the text.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="responsibility"></param>
        public void UpdateHelperCrewName(string name, string responsibility)
        {
            CrewMemberResponsibilityVm helper =
                Header.CrewMemberResponsibilities.FirstOrDefault(crew => crew.Responsibility == responsibility);

            // A blank name clears the helper's name but keeps the record.
            if (name.IsNullOrEmpty())
            {
                // If the name is blank, make sure we do not have an existing helper sitting around.
                if (helper != null)
                {
                    helper.FirstName = null;
                    helper.LastName = null;
                }
                return; // Now it is blank, we cannot match up anything...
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

            // Set even on an existing record, so typing a name first treats the helper as
            // unregistered until a lookup match says otherwise.
            helper.IsUnregisteredCrew = true;
            SplitNameText(helper, name);

            // Try to match the name to lookup crew members.
            var match =
                _crewMembers.FirstOrDefault(
                    c => string.Equals(c.FullName, helper.FullName, StringComparison.InvariantCultureIgnoreCase));

            if (match != null)
            {
                // A registered member is referred to by Id alone, so the typed name parts are
                // cleared.
                if (!match.IsUnregisteredCrew)
                {
                    helper.FirstName = null;
                    helper.LastName = null;
                    helper.IsUnregisteredCrew = false;
                }
                helper.CrewMemberId = match.Id;
            }
        }

        /**
         * When a combo box selected index is changed, we should make sure that the data in the combo box
         * persists to the crew code responsibility and update the isUnregisteredCrew property if necessary
         */
        private void OnCbCrewResponsibilitiesSelectedIndexChanged(object sender, EventArgs e)
        {
            var box = (ComboBox)sender;
            string siteVisitResponsibility = (string)((ComboBox)sender).Tag;
            CrewMemberResponsibilityVm helper =
                Header.CrewMemberResponsibilities.FirstOrDefault(c => c.Responsibility == siteVisitResponsibility);

            // The blank entry and no selection both remove the responsibility record below.
            if (box.SelectedItem != null && ((CrewMemberLookup)box.SelectedItem).Id != Guid.Empty)
            {
                CrewMemberLookup comboBoxCrewMember = box.SelectedItem as CrewMemberLookup;
                Guid crewMemberId = comboBoxCrewMember.Id;
                if (helper != null)     // If we already have a helper, just change the id.
                {
                    helper.CrewMemberId = crewMemberId;
                }
                else
                {
                    helper = new CrewMemberResponsibilityVm
                                 {
                                     CrewMemberId = crewMemberId,
                                     IsUnregisteredCrew = comboBoxCrewMember.IsUnregisteredCrew,
                                     SiteVisitId = Header.SiteVisitId,
                                     Responsibility = siteVisitResponsibility
                                 };
                    Header.CrewMemberResponsibilities.Add(helper);
                }

                // An unregistered member's record holds only the name, so the generated Id is
                // cleared and the name is split into parts.
                helper.IsUnregisteredCrew = comboBoxCrewMember.IsUnregisteredCrew;
                if (helper.IsUnregisteredCrew)
                {
                    helper.CrewMemberId = null;

                    if (!String.Equals(helper.FullName, comboBoxCrewMember.FullName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        SplitNameText(helper, comboBoxCrewMember.FullName);
                    }
                }
                else
                {
                    // A registered member needs only the Id, so name parts are dropped.
                    helper.FirstName = helper.LastName = null;
                }
            }
            else
            {
                if (helper != null)
                {
                    Header.CrewMemberResponsibilities.Remove(helper);
                }
            }
        }

    }
}
