namespace LightSwitchApplication
{
    /// <summary>
    /// Definition of the Table entity.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// Details of the Table entity.
        /// </summary>
        public class DetailsClass
        {
            /// <summary>
            /// The stored properties of a Table, as its implementation has them.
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
