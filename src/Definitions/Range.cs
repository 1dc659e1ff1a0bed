namespace LightSwitchApplication
{
    /// <summary>
    /// Definition of the Range entity.
    /// </summary>
    public class Range
    {
        /// <summary>
        /// Details of the Range entity.
        /// </summary>
        public class DetailsClass
        {
            /// <summary>
            /// The stored properties of a Range, as its implementation has them.
            /// </summary>
            public interface IImplementation : global::Microsoft.LightSwitch.Internal.IEntityImplementation
            {
                int Id { get; set; }

                global::System.DateTime xName { get; set; }

                int yName { get; set; }

                byte[] RowVersion { get; set; }
            }
        }
    }
}
