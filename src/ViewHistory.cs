/*
 * Keeps a back/forward history of grid view states (sort, filter, range, selected QSO), much like
 * a browser. position points at the current entry. Add discards every entry ahead of it before
 * appending, Back and Forward move it one step, and Update overwrites the current entry in place.
 * An Add must come before Update, because with the history empty the index -1 is out of range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AmateurRadioLog
{
    public class ViewHistory
    {
        List<ViewState> stateHistory;
        int position; // -1 => leer

        public ViewHistory()
        {
            stateHistory = new List<ViewState>();
            position = -1;
        }

        /// <summary>
        /// From three entries at position 0 (after two Backs), Add removes entries 1 and 2, appends
        /// the new state and leaves position at 1, so Forward can no longer reach the discarded
        /// states.
        /// </summary>
        public void Add(ViewState newState)
        {
            if (position < stateHistory.Count-1)
                stateHistory.RemoveRange(position + 1, stateHistory.Count - (position + 1));

            stateHistory.Add(newState);
            position++;
        }

        /// <summary>
        /// This replaces the current entry without adding a step, e.g. when only the selection
        /// changes, so Back is not flooded with tiny changes.
        /// </summary>
        public void Update(ViewState newState)
        {
            stateHistory[position] = newState;
        }

        public bool IsEmpty
        {
            get { return stateHistory.Count == 0; }
        }

        public ViewState Get()
        {
            if (position >= 0)
                return stateHistory[position];
            else
                return null;
        }

        /// <summary>
        /// List.Contains uses ViewState's IEquatable Equals, so the selected QSO id must match as
        /// well.
        /// </summary>
        public bool Contains(ViewState state)
        {
            return stateHistory.Contains(state);
        }

        /// <summary>
        /// This gives false when nothing has been added yet, even if other is null.
        /// </summary>
        public bool GetEquals(ViewState other)
        {
            ViewState current = Get();
            if (current == null)
                return false;
            else
                return current.Equals(other);
        }

        /// <summary>
        /// At position 0 or on an empty history, Back returns null and position stays put;
        /// AllowBack gives the same answer beforehand.
        /// </summary>
        public ViewState Back()
        {
            if (position > 0)
            {
                position--;
                return stateHistory[position];
            }
            return null;
        }

        /// <summary>
        /// position &gt;= 0 keeps an empty history from moving; at the last entry it returns null
        /// unchanged.
        /// </summary>
        public ViewState Forward()
        {
            if (position >= 0 && position < stateHistory.Count-1)
            {
                position++;
                return stateHistory[position];
            }
            return null;
        }

        public bool AllowBack
        {
            get { return position > 0; }
        }

        public bool AllowForward
        {
            get { return position >= 0 && position < stateHistory.Count - 1; }
        }

        /// <summary>
        /// The field defaults describe the starting view: sorted by call, ascending, with no
        /// filters, no range and no selection (-1).
        /// </summary>
        public class ViewState : IEquatable<ViewHistory.ViewState>
        {
            //Sortierung
            public string orderCol = "call";
            public bool orderAsc = true;

            //Suche
            public bool filterCall = false;
            public bool filterDate = false;
            public bool filterFreq = false;
            public bool filterMode = false;
            public bool filterDOK = false;
            public bool filterName = false;
            public bool filterRemarks = false;
            public bool filterOthers = false;


            //Suchtext
            public string filterText = "";

            //gewähltes qso
            public int selectedQsoId = -1;

            //Bereich
            public int rangeDays = 0;
            public int rangeYear = 0;

            //Funktionen

            /** Vergleicht alles außer der Auswahl des Users (das selectedQSO) */
            public bool EqualsButSelection(ViewState other)
            {
                // This checks fields one by one and stops at the first difference; a null other
                // never matches.
                if (other == null)
                    return false;

                if (orderCol != other.orderCol)
                    return false;
                if (orderAsc != other.orderAsc)
                    return false;


                if (filterText != other.filterText)
                    return false;
                if (filterCall != other.filterCall)
                    return false;
                if (filterDate != other.filterDate)
                    return false;
                if (filterFreq != other.filterFreq)
                    return false;
                if (filterMode != other.filterMode)
                    return false;
                if (filterDOK != other.filterDOK)
                    return false;
                if (filterName != other.filterName)
                    return false;
                if (filterRemarks != other.filterRemarks)
                    return false;
                if (filterOthers != other.filterOthers)
                    return false;

                if (rangeDays != other.rangeDays)
                    return false;
                if (rangeYear != other.rangeYear)
                    return false;

                return true;
            }

            /// <summary>
            /// Full equality also needs selectedQsoId to match, so two states that differ only in
            /// the chosen QSO are unequal here but equal under EqualsButSelection.
            /// </summary>
            public bool Equals(ViewState other)
            {
                if (!EqualsButSelection(other))
                    return false;

                if (selectedQsoId != other.selectedQsoId)
                    return false;

                return true;
            }
        }
    }
}
