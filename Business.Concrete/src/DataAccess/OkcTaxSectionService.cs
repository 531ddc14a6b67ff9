/*
 * Saves, deletes and lists OkcTaxSection rows through EfTaxSectionDal. StateControl runs
 * Validation first, then inserts when Id is 0 and updates otherwise. Exceptions from any of these
 * steps come back as an ErrorResult instead of propagating.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Net.Http;
using Core.Utilities.Result;
using DataRepository.Concrete.EfDal;
using Entity.Concrete.DbModels;

namespace Business.Concrete.DataAccess
{
    public class OkcTaxSectionService
    {
        EfTaxSectionDal _efTaxSectionDal;
        public OkcTaxSectionService()
        {
            _efTaxSectionDal = new EfTaxSectionDal();
        }

        public IResult StateControl(OkcTaxSection okcTaxSection)
        {
            try
            {
                // Validation rejects a record whose SectionId already belongs to another row.
                // Excluding the record's own Id lets an update keep its section without clashing
                // with itself.
                var result = Validation(okcTaxSection);
                if (result != null && !result.Success) return result;

                // Id 0 marks an unsaved entity; any other value is passed to Update.
                if (okcTaxSection.Id == 0)
                {
                    _efTaxSectionDal.Add(okcTaxSection);
                    return new SuccessResult("Kayıt girildi");
                }
                _efTaxSectionDal.Update(okcTaxSection);
                return new SuccessResult("Kayıt güncellendi");

            }
            catch (Exception)
            {
                return new ErrorResult("Hata oluştu");
            }
        }

        
        IResult Validation(OkcTaxSection okcTaxSection)
        {
            var taxSection = _efTaxSectionDal.Get(t=>t.SectionId == okcTaxSection.SectionId && t.Id != okcTaxSection.Id);
            if (taxSection != null)
            {
                return new ErrorResult("Bu bölüm zaten kaydedilmiş");
            }

            return new SuccessResult();
        }

        public IResult Delete(OkcTaxSection okcTaxSection)
        {
            try
            {
                _efTaxSectionDal.Delete(okcTaxSection);
                return new SuccessResult();
            }
            catch (Exception)
            {
                // Failures return an ErrorResult with no message, so callers only learn that the
                // delete failed.
                return new ErrorResult();
            }
        }
        public ObservableCollection<OkcTaxSection> GetAll()
        {
            // The ObservableCollection holds a copy of the rows at call time, and bound views can
            // watch it for later adds and removes.
            return new ObservableCollection<OkcTaxSection>(_efTaxSectionDal.GetAll());
        }

        public OkcTaxSection Get(Expression<Func<OkcTaxSection,bool>> filter)
        {
            return _efTaxSectionDal.Get(filter);
        }
    }
}
