/*
 * Checks and stores fiscal register records through EfOkcDal, using OkcMapper to convert between
 * OkcDto and the Okc entity in both directions. Saving and updating run Validate first and return
 * an ErrorResult without touching storage when it fails. Listing maps each stored entity back to a
 * DTO. Each instance creates its own EfOkcDal in the constructor.
 */
using Business.Concrete.Mappings;
using Core.Utilities.Result;
using DataRepository.Concrete.EfDal;
using Entity.Concrete.Dtos;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Business.Concrete.DataAccess
{
    public class OkcService
    {
        private EfOkcDal _okcDal;

        public OkcService()
        {
            _okcDal = new();
        }

        public IResult AddOrUpdate(OkcDto okcDto)
        {
             
                if (Validate(okcDto))
                {
                    var okcEntity = Business.Concrete.Mappings.OkcMapper.ToEntity(okcDto);

                      // An Id of 0 marks a record that has not been stored yet, so it is added;
                      // any other Id is treated as an existing row and updated.
                      if (okcEntity.Id==0)
                        {
                            _okcDal.Add(Business.Concrete.Mappings.OkcMapper.ToEntity(okcDto));
                        }
                        else  {
                            _okcDal.Update(okcEntity);
                        }
               
                    return new SuccessResult("Kayıt Başarılı");

                }

                return new ErrorResult("Bilgiler Eksik");
        }

        public IResult Update(OkcDto okcDto)
        {
            if (Validate(okcDto))
            {
                _okcDal.Update(Business.Concrete.Mappings.OkcMapper.ToEntity(okcDto));
                return new SuccessResult("Güncellendi");

            }
            return new ErrorResult("Bilgiler Eksik");

        }

        /// <summary>
        /// A data-layer failure is rethrown as a plain Exception carrying only the original
        /// message, so callers get an exception rather than an ErrorResult.
        /// </summary>
        public IResult Delete(int id)
        {
            try
            {
                _okcDal.Delete(id);
                return new SuccessResult("Kayıt Silindi.");

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public IDataResult<List<OkcDto>> GetAll(Expression<Func<Entity.Concrete.DbModels.Okc,bool>> filter)
        {
            List<OkcDto> okcListFromUser = new List<OkcDto>();
            var okcs = _okcDal.GetAll(filter);
            // A null from the data layer yields an empty list, so this always returns a success
            // result even when nothing matches.
            if (okcs!=null)
            {
                foreach (var okc in okcs)
                {
                okcListFromUser.Add(Business.Concrete.Mappings.OkcMapper.ToDto(okc));
                }
            }
      

            return new SuccessDataResult<List<OkcDto>>(okcListFromUser);
        }

        /// <summary>
        /// A DTO with ProtokolTypeId 0 fails here even when its device number and name are filled
        /// in.
        /// </summary>
        private bool Validate(OkcDto okcDto)
        {
            if (string.IsNullOrEmpty(okcDto.DeviceNo))
            {
                return false;
            }

            if (string.IsNullOrEmpty(okcDto.Name))
            {
                return false;
            }

            if (okcDto.ProtokolTypeId==0)
            {
                return false;
            }
            
            return true;
        }


    }

}
