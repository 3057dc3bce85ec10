/*
 * Pairs an explanation string with a list of JSON_foodLabelingItems entries; the constructor
 * assigns neither, so both are null until set.
 */
using System.Collections.Generic;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Food labeling classed of the food probe 
    /// </summary>
    public class JSON_foodLabeling
    {
        private string foodLabeling_LabelingExplanation;
        private List<JSON_foodLabelingItems> foodLabeling_foodLabelingItems;

        public string labeling_LabelingExplanation { get => foodLabeling_LabelingExplanation; set => foodLabeling_LabelingExplanation = value; }
        /// <summary>
        /// The setter stores the given list reference, not a copy, so later changes to that list
        /// show here. Check for null before iterating or adding.
        /// </summary>
        public List<JSON_foodLabelingItems> labeling_foodLabelingItems { get => foodLabeling_foodLabelingItems; set => foodLabeling_foodLabelingItems = value; }

        public JSON_foodLabeling()
        {
        }
    }
}
