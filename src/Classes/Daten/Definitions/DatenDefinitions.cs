using System.Collections.Generic;
using System.Linq;

namespace ElveBex.Classes.Daten.Definitions
{
	/// <summary>
	/// Represents a list of multiple <see cref="DatenDefinition" /> objects.
	/// </summary>
	/// <seealso cref="System.Collections.Generic.List{DatenDefinition}" />
	public class DatenDefinitions : List<DatenDefinition>
	{
		#region Indicies

		/// <summary>
		/// Identifier of the <see cref="SIGNATURE1" /> object.
		/// </summary>
		public const ushort SIGNATURE1 = 0x100;

		/// <summary>
		/// Identifier of the <see cref="SIGNATURE2" /> object.
		/// </summary>
		public const ushort SIGNATURE2 = 0x200;

		/// <summary>
		/// Index of the <see cref="ID_NAME" /> object.
		/// </summary>
		public const ushort ID_NAME = 0x300;

		/// <summary>
		/// Index of the <see cref="DATAFORMAT" /> object.
		/// </summary>
		public const ushort DATAFORMAT = 0x400;

		/// <summary>
		/// Index of the <see cref="DATANAMES" /> object.
		/// </summary>
		public const ushort DATANAMES = 0x500;

		/// <summary>
		/// Identifier of the marker of the end of the definitions section.
		/// </summary>
		public const ushort ENDOFDEFINITIONS = 0xFF00;

		#endregion

		/// <summary>
		/// Determines whether the specified identifier contains.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns><c>true</c> if the specified id contains; otherwise, <c>false</c>.</returns>
		public bool Contains(ushort id)
		{
			return CountElements(id) > 0;
		}

		/// <summary>
		/// Counts the elements.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>The number of identifiers in the list. Should otherwise never be more than 1.</returns>
		public int CountElements(ushort id)
		{
			// Only ID_NAME entries are matched by their Id field, not by the list Index;
			// signatures and format entries are ignored.
			return (from item in this where item is ID_NAME && ((ID_NAME)item).Id == id select item).Count();
		}

		/// <summary>
		/// Gets an element of type <see cref="ID_NAME" /> by its identifier.
		/// </summary>
		/// <value>The <see cref="ID_NAME" />.</value>
		/// <param name="id">The identifier.</param>
		/// <returns>The first element of type <see cref="ID_NAME" /> with the identifier.</returns>
		public DatenDefinition this[ushort id] => (from item in this where item is ID_NAME && ((ID_NAME)item).Id == id select item).First();

		/// <summary>
		/// Determines whether the specified name contains.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns><c>true</c> if the specified name contains; otherwise, <c>false</c>.</returns>
		public bool Contains(string name)
		{
			return CountElements(name) > 0;
		}

		/// <summary>
		/// Counts the number of elements with the same name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The number of identifiers in the list. Should otherwise never be more than 1.</returns>
		public int CountElements(string name)
		{
			return (from item in this where item is ID_NAME && ((ID_NAME)item).Name == name select item).Count();
		}

		/// <summary>
		/// Gets an element of type <see cref="ID_NAME" /> by its name.
		/// </summary>
		/// <value>The <see cref="ID_NAME" />.</value>
		/// <param name="name">The name.</param>
		/// <returns>The first element of type <see cref="ID_NAME" /> with the name.</returns>
		public DatenDefinition this[string name] => (from item in this where item is ID_NAME && ((ID_NAME)item).Name == name select item).First();

		/// <summary>
		/// Adds the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="verify">if set to <c>true</c> the order of the definition list is verified.</param>
		/// <exception cref="System.Exception">Invalid syntax. Not a valid DATEN file.</exception>
		public void Add(DatenDefinition item, bool verify)
		{
			if (verify)
			{
				var count = Count;

				// Layout rule: position 0 is SIGNATURE1 and position 1 is SIGNATURE2, then
				// repeating triples. ID_NAME goes at count 2, 5, 8…, DATAFORMAT at 3, 6…, and
				// DATANAMES at 4, 7…. Adding a type at the wrong position throws.
				if (
				   ((count >= 2) && (((item is ID_NAME) && (((count - 2) % 3) != 0)) || ((item is DATAFORMAT) && (((count - 3) % 3) != 0)) || ((item is DATANAMES) && (((count - 4) % 3) != 0)))) ||
				   ((count == 0) && (!(item is SIGNATURE1))) ||
				   ((count == 1) && (!(item is SIGNATURE2))))
				{
					throw new System.Exception("Invalid syntax. Not a valid DATEN file.");
				}
			}

			base.Add(item);
		}

		/// <summary>
		/// Gets the number of different definitions.
		/// </summary>
		/// <value>The number of definitions.</value>
		public int DefinitionsCount
		{
			get
			{
				var count = Count;

				// The first two entries are the signatures and each definition adds three entries;
				// for example, 11 entries give 3 definitions.
				return count <= 2 ? 0 : (count - 2) / 3;
			}
		}

		/// <summary>
		/// Gets the definition data format of a <see cref="ID_NAME" /> object.
		/// </summary>
		/// <param name="idName">The identifier name.</param>
		/// <returns><see cref="DATAFORMAT" /> object when found; otherwise, <c>null</c>.</returns>
		public DATAFORMAT GetDefinitionDataFormat(ID_NAME idName)
		{
			// This relies on the triple layout: DATAFORMAT follows its ID_NAME directly, and
			// DATANAMES comes two entries after it.
			var index = IndexOf(idName);

			return Count > index + 1 ? (DATAFORMAT)this[index + 1] : null;
		}

		/// <summary>
		/// Gets the definition data names of a <see cref="ID_NAME" /> object.
		/// </summary>
		/// <param name="idName">The identifier name.</param>
		/// <returns><see cref="DATANAMES" /> object when found; otherwise, <c>null</c>.</returns>
		public DATANAMES GetDefinitionDataNames(ID_NAME idName)
		{
			var index = IndexOf(idName);

			return Count > index + 2 ? (DATANAMES)this[index + 2] : null;
		}
	}
}
