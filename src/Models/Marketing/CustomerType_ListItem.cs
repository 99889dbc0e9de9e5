/*
 * Pairs a CustomerTypeDTO with the members of BaseSelectedItem for use as a list entry.
 */
using Lib_Common.Shared.Dto;

namespace App_ConsoleDx.Models.Marketing
{
    public class CustomerType_ListItem : BaseSelectedItem
    {
        public CustomerTypeDTO CustomerType_ { get; set; }
    }
}
