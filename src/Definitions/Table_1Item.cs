namespace LightSwitchApplication
{
    /// <summary>
    /// Definition of the Table_1Item entity.
    /// </summary>
    public class Table_1Item
    {
        /// <summary>
        /// Details of the Table_1Item entity.
        /// </summary>
        public class DetailsClass
        {
            /// <summary>
            /// The stored properties of a Table_1Item, as its implementation has them.
            /// </summary>
            public interface IImplementation : global::Microsoft.LightSwitch.Internal.IEntityImplementation
            {
                int Id { get; set; }

                global::System.Nullable<global::System.DateTime> xName { get; set; }

                string yName { get; set; }
            }
        }
    }
}
