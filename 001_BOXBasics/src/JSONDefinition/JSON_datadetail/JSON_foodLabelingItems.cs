/*
 * Stores one name and one status as plain strings, both null after construction; no set of allowed
 * status values is enforced.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    public class JSON_foodLabelingItems
    {
        private string foodLabelingItem_name;
        private string foodLabelingItem_status;
        public string item_name { get => foodLabelingItem_name; set => foodLabelingItem_name = value; }
        public string item_status { get => foodLabelingItem_status; set => foodLabelingItem_status = value; }

        public JSON_foodLabelingItems()
        {
        }
    }
}
