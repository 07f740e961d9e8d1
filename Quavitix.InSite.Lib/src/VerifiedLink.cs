/*
 * Orders VerifiedLink items by Page, External or Referrer according to the inherited column value,
 * while ReportMode forces Page order regardless of column or direction.
 */
using System;
using JalriVia;

namespace Quavitix.InSite.Lib
{
    public class VerifiedLinkComparer : QuavitixListViewItemComparer
    {
        private bool isReport = false;
        public bool ReportMode
        {
            get { return isReport;}
            set { isReport = value;}
        }
        public override int Compare(object x, object y)
        {
            int iResult = 0;
            VerifiedLink vl = (VerifiedLink) x;
            VerifiedLink v2 = (VerifiedLink)y;
            // In report mode the Page comparison returns at once, so the ascending flag never
            // inverts it.
            if (isReport)
            {
                return vl.Page.CompareTo(v2.Page);
            }
            // A column other than 0, 1 or 2 leaves iResult at 0, so any two items compare as
            // equal.
            switch (column)
            {
                case 0:
                    iResult = vl.Page.CompareTo(v2.Page);
                    break;
                case 1:
                    iResult = vl.External.CompareTo(v2.External);
                    break;
                case 2:
                    iResult = vl.Referrer.CompareTo(v2.Referrer);
                    break;
                
            }
            if (ascending)
            {
                return  (-iResult);
            }
            return iResult;
            
        }
    }
    public enum SpellCheckReason { IsMixed, IsDouble, OK }
}
