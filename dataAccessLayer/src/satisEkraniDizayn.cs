/*
 * Holds five int layout values, with constructor defaults of tblListeTutar_RowSpan 2, tblButonlar
 * at column 3 with row and column span 1, and flwKisaYolButon_RowSpan 2; callers may overwrite any
 * of them.
 */
using System;

namespace dataAccessLayer
{
    public class satisEkraniDizayn
    {
        public Int32 tblListeTutar_RowSpan { get; set; }
        public Int32 tblButonlar_Column { get; set; }
        public Int32 tblButonlar_ColumnSpan { get; set; }
        public Int32 tblButonlar_RowSpan { get; set; }
        public Int32 flwKisaYolButon_RowSpan { get; set; }
        public satisEkraniDizayn()
        {
            tblListeTutar_RowSpan = 2;
            tblButonlar_RowSpan = 1;
            tblButonlar_ColumnSpan = 1;
            tblButonlar_Column = 3;
            flwKisaYolButon_RowSpan = 2;
        }
    }
}
