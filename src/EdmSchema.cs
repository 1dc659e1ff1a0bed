// EF6 maps the entity classes of this assembly by their Edm attributes.
[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmSchema]
