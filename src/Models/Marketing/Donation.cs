/*
 * Models a donation campaign: localized names and descriptions, a threshold and three amounts, a
 * date window, channel flags and links. The culture passed to the copying constructor drives
 * LocalizedName and LocalizedDescription. An instance built with the parameterless constructor has
 * no culture, so both return empty strings. Custom validation attributes from the Donations
 * feature guard the names, the threshold and the amounts.
 */
using static App_ConsoleDx.Features.Marketing.Donations.Donations;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Model.Localization;
using System.ComponentModel.DataAnnotations;

namespace App_ConsoleDx.Models.Marketing
{
    public class Donation
    {
        #region .. Constructors ..
        /// <summary>
        /// Set only by the copying constructor. It stays null after the parameterless one, which
        /// disables localization.
        /// </summary>
        private readonly string _culture;

        public Donation()
        {
        }
        /// <summary>
        /// Copies the other donation's fields and records the culture to use for localized text.
        /// Names and Descriptions are assigned by reference, so both objects share the same lists.
        /// IsAmt1Act, IsAmt2Act and IsAmt3Act are not assigned here and stay false.
        /// </summary>
        public Donation(Donation donation, string culture)
        {
            BrandId = donation.BrandId;
            DonationId = donation.DonationId;
            Names = donation.Names;
            Descriptions = donation.Descriptions;
            IsRounded = donation.IsRounded;
            ThresholdDec = donation.ThresholdDec;
            DonationAmt1Dec = donation.DonationAmt1Dec;
            DonationAmt2Dec = donation.DonationAmt2Dec;
            DonationAmt3Dec = donation.DonationAmt3Dec;
            StartDate = donation.StartDate;
            EndDate = donation.EndDate;
            IsOnline = donation.IsOnline;
            IsOnPos = donation.IsOnPos;
            RedirectUrl = donation.RedirectUrl;
            ImgUrl = donation.ImgUrl;
            IsDeleted = donation.IsDeleted;
            IsRequired = donation.IsRequired;
            IsActive = donation.IsActive;
            _culture = culture;
        }

        #endregion

        #region .. Primitive Variables ..

        public string? BrandId { get; set; }

        public string? DonationId { get; set; }

        [LocalizedNamesValidation(DisplayName = "Names")]
        public List<LocalizedText> Names { get; set; }

        [LocalizedNamesValidation(DisplayName = "Descriptions")]
        public List<LocalizedText> Descriptions { get; set; }

        public bool IsRounded { get; set; }

        [Required(ErrorMessage = "The Start Date must be completed.")]
        public DateTime? StartDate { get; set; }

        [Required(ErrorMessage = "The End Date must be completed.")]
        public DateTime? EndDate { get; set; }

        public bool IsOnPos { get; set; }

        public bool IsOnline { get; set; }

        public bool IsAmt1Act { get; set; }

        public bool IsAmt2Act { get; set; }

        public bool IsAmt3Act { get; set; }
        #endregion
        /// <summary>
        /// Return description by culture
        /// </summary>
        public string LocalizedDescription => (string.IsNullOrEmpty(_culture)) ? string.Empty : Localizer.Localize(this.Descriptions, this.Culture);

        /// <summary>
        /// Return name by culture
        /// </summary>
        public string LocalizedName => (string.IsNullOrEmpty(_culture)) ? string.Empty : Localizer.Localize(this.Names, this.Culture);

        /// <summary>
        /// Maps the stored culture through Localizer.LocalizeFromCloud before lookup. It is only
        /// evaluated when _culture is non-empty.
        /// </summary>
        private string Culture => Localizer.LocalizeFromCloud(_culture);

        #region .. New Added ..

        [ThresholdInputValidation]
        public decimal? ThresholdDec { get; set; }

        [Donation1Validation]
        public decimal? DonationAmt1Dec { get; set; }

        [Donation2Validation]
        public decimal? DonationAmt2Dec { get; set; }

        [Donation3Validation]
        public decimal? DonationAmt3Dec { get; set; }

        public string? ImgUrl { get; set; }
        public string? RedirectUrl { get; set; }

        public bool IsDeleted { get; set; }
        public bool IsActive { get; set; }

        public bool IsRequired { get; set; }

        /// <summary>
        /// Treats a zero amount the same as a missing one. Null or 0 gives null, while 5.00 gives
        /// 5.00.
        /// </summary>
        public decimal? Donation1NonZero
        {
            get
            {
                if (DonationAmt1Dec == null || DonationAmt1Dec == 0)
                {
                    return null;
                }
                return DonationAmt1Dec;
            }
        }


        #endregion New Added
    }
}
