/*
 * Carries a PublicInformation request body: required text plus a type that selects how it is
 * handled.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DaldaRel.Data.Models.DTO.General.Authentication
{
    public class PublicInformationMessageCommand
    {
        [Required]
        public String PublicInformation { get; set; }
        public PublicInformationType PublicInformationType { get; set; }
     }
    public enum PublicInformationType { MnpLimitation,RefList }
}
