/*
 * Saves, deletes and lists ProductCategory rows through EfProductCategoryDal and turns exceptions
 * into results. StateControl inserts when Id is 0 and updates otherwise, Delete removes by id, and
 * each returns an ErrorResult with a message on failure.
 */
using Entity.Concrete.DbModels;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using DataRepository.Concrete.EfDal;
using Core.Utilities.Result;

namespace Business.Concrete.DataAccess
{
    public class ProductCategoryService
    {
        EfProductCategoryDal _productCategoryDal;
        public ProductCategoryService()
        {
            _productCategoryDal = new EfProductCategoryDal();
        }

        public IResult StateControl(ProductCategory productCategory)
        {
            try
            {
                // No duplicate check runs before saving, unlike the tax section service.
                if(productCategory.Id == 0)
                {
                    _productCategoryDal.Add(productCategory);
                    return new SuccessResult("Kayıt girildi");
                }
                _productCategoryDal.Update(productCategory);
                return new SuccessResult("Kayıt güncellendi");
            }
            catch (Exception)
            {
                return new ErrorResult("Kayır sırasında sorun oluştu");        
            }
        }

        public IResult Delete(int Id)
        {
            try
            {
                _productCategoryDal.Delete(Id);
                return new SuccessResult();
            }
            catch (Exception)
            {
                return new ErrorResult("Kayıt silinirken sorun oluştu");
            }
        }

        public ObservableCollection<ProductCategory> GetAll()
        {
            try
            {
                return new ObservableCollection<ProductCategory>(_productCategoryDal.GetAll());
            }
            catch (Exception)
            {

                throw;
            }

        }
    }
}
