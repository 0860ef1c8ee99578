// Stand-in for SharePoint's fields (Microsoft.SharePoint.SPField, its types and SPFieldCollection).
// Custom field types come from the deployed field type definitions (XML/fldtypes*.xml).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;

namespace Microsoft.SharePoint
{
    public enum SPFieldType
    {
        Invalid = 0, Integer = 1, Text = 2, Note = 3, DateTime = 4, Counter = 5, Choice = 6, Lookup = 7, Boolean = 8, Number = 9,
        Currency = 10, URL = 11, Computed = 12, Threading = 13, Guid = 14, MultiChoice = 15, GridChoice = 16, Calculated = 17,
        File = 18, Attachments = 19, User = 20, Recurrence = 21, CrossProjectLink = 22, ModStat = 23, Error = 24, ContentTypeId = 25
    }

    public class SPField
    {
        internal SPFieldCollection Collection;

        public SPField(SPFieldCollection fields, string fieldName) : this(fields, "Text", fieldName) { }

        public SPField(SPFieldCollection fields, string typeName, string displayName)
        {
            Collection = fields;
            TypeAsString = typeName;
            Title = displayName;
            InternalName = StaticName = (displayName ?? "").Replace(" ", "_x0020_");
            Id = Guid.NewGuid();
            SPFieldType type;
            Type = Enum.TryParse(typeName, out type) ? type : SPFieldType.Text;
        }

        public Guid Id { get; internal set; }
        public string InternalName { get; internal set; }
        public string StaticName { get; set; }
        public string Title { get; set; }
        public SPFieldType Type { get; set; }
        public string TypeAsString { get; internal set; }
        public string TypeDisplayName { get { return TypeAsString; } }
        public bool Required { get; set; }
        public bool Hidden { get; set; }
        public bool ReadOnlyField { get; set; }
        public bool Sealed { get; set; }
        public string Description { get; set; }
        public string DefaultValue { get; set; }
        public string Group { get; set; }
        public SPList ParentList { get { return Collection == null ? null : Collection.List; } }

        public string SchemaXml
        {
            get
            {
                return new XElement("Field", new XAttribute("ID", Id.ToString("B")), new XAttribute("Type", TypeAsString),
                    new XAttribute("Name", InternalName), new XAttribute("StaticName", StaticName), new XAttribute("DisplayName", Title ?? ""),
                    new XAttribute("Required", Required ? "TRUE" : "FALSE"), new XAttribute("Hidden", Hidden ? "TRUE" : "FALSE")).ToString();
            }
        }

        /// <summary>The control that the list forms render for this field.</summary>
        public virtual BaseFieldControl FieldRenderingControl
        {
            get { return Type == SPFieldType.Attachments ? new AttachmentsField() : Type == SPFieldType.Note ? new NoteField() : (BaseFieldControl)new TextField(); }
        }

        public virtual object GetFieldValue(string value) { return value; }
        public virtual string GetFieldValueAsText(object value) { return value == null ? "" : value.ToString(); }
        public virtual string GetValidatedString(object value) { return value == null ? "" : value.ToString(); }

        public virtual void Update() { }
        public virtual void Update(bool pushChangesToLists) { }

        public virtual void Delete() { Collection.Data.Fields.Remove(this); }

        internal SPField Copy(SPFieldCollection into)
        {
            SPField copy = (SPField)MemberwiseClone();
            copy.Collection = into;
            return copy;
        }
    }

    public class SPFieldText : SPField
    {
        public SPFieldText(SPFieldCollection fields, string fieldName) : base(fields, "Text", fieldName) { }
        public SPFieldText(SPFieldCollection fields, string typeName, string displayName) : base(fields, typeName, displayName) { }
        public int MaxLength { get; set; }
    }

    public class SPFieldMultiLineText : SPField
    {
        public SPFieldMultiLineText(SPFieldCollection fields, string fieldName) : base(fields, "Note", fieldName) { Type = SPFieldType.Note; }
        public SPFieldMultiLineText(SPFieldCollection fields, string typeName, string displayName) : base(fields, typeName, displayName) { Type = SPFieldType.Note; }
        public bool RichText { get; set; }
    }

    public class SPFieldNumber : SPField
    {
        public SPFieldNumber(SPFieldCollection fields, string fieldName) : base(fields, "Number", fieldName) { }
        public SPFieldNumber(SPFieldCollection fields, string typeName, string displayName) : base(fields, typeName, displayName) { }
    }

    public class SPFieldUser : SPField
    {
        public SPFieldUser(SPFieldCollection fields, string fieldName) : base(fields, "User", fieldName) { }
        public SPFieldUser(SPFieldCollection fields, string typeName, string displayName) : base(fields, typeName, displayName) { }
    }

    public class SPFieldUserValue
    {
        public SPFieldUserValue() { }

        public SPFieldUserValue(SPWeb web, int lookupId, string lookupValue)
        {
            Web = web;
            LookupId = lookupId;
            LookupValue = lookupValue;
        }

        /// <summary>Reads a "id;#name" user value.</summary>
        public SPFieldUserValue(SPWeb web, string fieldValue)
        {
            Web = web;
            if (string.IsNullOrEmpty(fieldValue)) return;
            string[] parts = fieldValue.Split(new[] { ";#" }, StringSplitOptions.None);
            int id;
            if (int.TryParse(parts[0], out id)) LookupId = id;
            LookupValue = parts.Length > 1 ? parts[1] : parts[0];
        }

        internal SPWeb Web;
        public int LookupId { get; set; }
        public string LookupValue { get; set; }
        public SPUser User { get { return Web.SiteHandle.Data.Users.FirstOrDefault(u => u.ID == LookupId); } }
        public override string ToString() { return LookupId + ";#" + LookupValue; }
    }

    public class SPFieldUserValueCollection : List<SPFieldUserValue>
    {
        public SPFieldUserValueCollection() { }
        public override string ToString() { return string.Join(";#", this.Select(v => v.ToString()).ToArray()); }
    }

    public class SPFieldCollection : IEnumerable
    {
        internal readonly SPFieldCollectionData Data;
        private readonly SPWeb _Web;
        private readonly SPList _List;

        internal SPFieldCollection(SPFieldCollectionData data, SPWeb web, SPList list) { Data = data; _Web = web; _List = list; }

        public SPList List { get { return _List; } }
        public SPWeb Web { get { return _Web; } }
        public int Count { get { return Data.Fields.Count; } }
        public SPField this[int index] { get { return Data.Fields[index]; } }

        public SPField this[Guid id]
        {
            get
            {
                SPField field = Data.Fields.FirstOrDefault(f => f.Id == id);
                if (field == null) throw new ArgumentException("Value does not fall within the expected range.");
                return field;
            }
        }

        public SPField this[string strDisplayName]
        {
            get
            {
                SPField field = Data.Fields.FirstOrDefault(f => string.Equals(f.Title, strDisplayName, StringComparison.OrdinalIgnoreCase)) ?? GetFieldByInternalName(strDisplayName);
                return field;
            }
        }

        internal SPField TryFind(string name)
        {
            return Data.Fields.FirstOrDefault(f => string.Equals(f.InternalName, name, StringComparison.OrdinalIgnoreCase))
                ?? Data.Fields.FirstOrDefault(f => string.Equals(f.Title, name, StringComparison.OrdinalIgnoreCase))
                ?? Data.Fields.FirstOrDefault(f => string.Equals(f.StaticName, name, StringComparison.OrdinalIgnoreCase));
        }

        public SPField GetField(string strName)
        {
            SPField field = TryFind(strName);
            if (field == null) throw new ArgumentException("Value does not fall within the expected range.");
            return field;
        }

        public SPField GetFieldByInternalName(string strName)
        {
            SPField field = Data.Fields.FirstOrDefault(f => string.Equals(f.InternalName, strName, StringComparison.OrdinalIgnoreCase));
            if (field == null) throw new ArgumentException("Value does not fall within the expected range.");
            return field;
        }

        public bool ContainsField(string strName) { return TryFind(strName) != null; }
        public bool Contains(Guid id) { return Data.Fields.Any(f => f.Id == id); }

        /// <summary>Adds the field (a copy, with the same id, when it belongs elsewhere) and returns its internal name.</summary>
        public string Add(SPField field)
        {
            if (Data.Fields.Any(f => f.Id == field.Id || string.Equals(f.InternalName, field.InternalName, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("A duplicate field name \"" + field.InternalName + "\" was found.");
            Data.Fields.Add(field.Collection == this || field.Collection == null ? Attach(field) : field.Copy(this));
            return field.InternalName;
        }

        private SPField Attach(SPField field) { field.Collection = this; return field; }

        public string Add(string strDisplayName, SPFieldType type, bool bRequired)
        {
            SPField field = CreateNewField(type.ToString(), strDisplayName);
            field.Required = bRequired;
            return Add(field);
        }

        public string AddFieldAsXml(string strXml)
        {
            XElement xml = XElement.Parse(strXml);
            string type = (string)xml.Attribute("Type") ?? "Text";
            SPField field = CreateNewField(type, (string)xml.Attribute("DisplayName") ?? (string)xml.Attribute("Name"));
            if (xml.Attribute("ID") != null) field.Id = new Guid((string)xml.Attribute("ID"));
            if (xml.Attribute("Name") != null) field.InternalName = field.StaticName = (string)xml.Attribute("Name");
            if (xml.Attribute("StaticName") != null) field.StaticName = (string)xml.Attribute("StaticName");
            field.Required = string.Equals((string)xml.Attribute("Required"), "TRUE", StringComparison.OrdinalIgnoreCase);
            field.Hidden = string.Equals((string)xml.Attribute("Hidden"), "TRUE", StringComparison.OrdinalIgnoreCase);
            field.ReadOnlyField = string.Equals((string)xml.Attribute("ReadOnly"), "TRUE", StringComparison.OrdinalIgnoreCase);
            field.Group = (string)xml.Attribute("Group");
            field.Description = (string)xml.Attribute("Description");
            field.DefaultValue = (string)xml.Element("Default");
            return Add(field);
        }

        /// <summary>A new field of the type: SharePoint's own, or a deployed custom field type's class.</summary>
        public SPField CreateNewField(string typeName, string displayName)
        {
            switch (typeName)
            {
                case "Text": return new SPFieldText(this, typeName, displayName);
                case "Note": return new SPFieldMultiLineText(this, typeName, displayName);
                case "Number": return new SPFieldNumber(this, typeName, displayName);
                case "User": return new SPFieldUser(this, typeName, displayName);
            }
            XElement custom = FieldTypes().FirstOrDefault(t => FieldTypeValue(t, "TypeName") == typeName);
            if (custom != null)
            {
                Type type = SPUtility.LoadType(FieldTypeValue(custom, "FieldTypeClass"));
                SPField field = (SPField)Activator.CreateInstance(type, this, typeName, displayName);
                SPFieldType parentType;
                if (Enum.TryParse(FieldTypeValue(custom, "ParentType"), out parentType)) field.Type = parentType;
                return field;
            }
            return new SPField(this, typeName, displayName);
        }

        private static string FieldTypeValue(XElement fieldType, string name)
        {
            return fieldType.Elements("Field").Where(f => (string)f.Attribute("Name") == name).Select(f => f.Value).FirstOrDefault();
        }

        private static IEnumerable<XElement> FieldTypes()
        {
            string folder = SPUtility.GetGenericSetupPath("TEMPLATE\\XML");
            if (!Directory.Exists(folder)) return Enumerable.Empty<XElement>();
            return Directory.GetFiles(folder, "fldtypes*.xml").SelectMany(f => XDocument.Load(f).Root.Elements("FieldType"));
        }

        public void Delete(string strName) { Data.Fields.Remove(GetFieldByInternalName(strName)); }

        public IEnumerator GetEnumerator() { return Data.Fields.ToList().GetEnumerator(); }
    }
}
