namespace LightSwitchApplication
{
    /// <summary>
    /// Definition of the Table1 entity.
    /// </summary>
    public class Table1
    {
        /// <summary>
        /// Details of the Table1 entity.
        /// </summary>
        public class DetailsClass
        {
            /// <summary>
            /// The stored properties of a Table1, as its implementation has them.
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
