/*
 * Holds one named input value of any type, tagged with an input type that stays Text unless it is
 * set.
 */
using System;

namespace DaldaRel.Data.Models.DTO
{
    public class ActionInputPair
    {
        public string Key { get; set; }
        public object Value { get; set; }
        public ActionInputTypesSeeder.Items Type { get; set; } = ActionInputTypesSeeder.Items.Text;
    }
}
