/*
 * Extension methods for LINQ to XML that read elements and attributes by a chain of child names.
 * Failures become XmlException messages naming the slash-joined path. The throwing readers
 * validate with an optional Regex or convert with a caller-supplied parser. The Try variants
 * return false instead when a step of the path is absent. GetPath builds the location text for
 * those messages, and EncodedStringWriter lets GetFullXml serialise with the declaration's
 * encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace QUALARO.Globals.Utility;public static class Xml
{
    public static string GetFullXml(this XDocument document)
    {
        // A plain StringWriter reports UTF-16, which Save would write into the declaration. The
        // wrapper reports the declared encoding instead.
        using(var stringWriter = new EncodedStringWriter(Encoding.GetEncoding(document.Declaration.Encoding)))
        {
            document.Save(stringWriter,SaveOptions.DisableFormatting);
            return stringWriter.GetStringBuilder().ToString();
        }
    }
    public static string GetPath(this XElement element)
    {
        List<string> path = new List<string>();
        // Collects names from the element up to the root, then reverses them, so a leaf under
        // child under root reads "root/child/leaf". Namespaced names appear in "{namespace}local"
        // form.
        while(element!=null)
        {
            path.Add(element.Name.ToString());
            element=element.Parent!;
        }
        StringBuilder builder=new StringBuilder();
        for(int i=path.Count-1;i>=0;i--)
        {
            builder.Append(path[i]);
            if(i>0)builder.Append('/');
        }
        return builder.ToString();
    }
    public static string? GetElementValue(this XElement root,XName name,Regex? pattern=null,params XName[] path)
    {
        if(!root.TryGetElement(name,out var element,path))
            throw new XmlException($"Missing node \"{string.Join("/",path.Append(name))}\"");
        
        // Without a pattern, a self-closing element gives null. An element written with open and
        // close tags but no text is not IsEmpty, so it gives "".
        if(pattern==null)return element!.IsEmpty?null:element.Value;
        if(element!.IsEmpty)throw new XmlException($"Empty node \"{element.GetPath()}\"");
        if(!pattern.IsMatch(element.Value))
            throw new XmlException($"Invalid value in \"{element.GetPath()}\": \"{element.Value}\", must match \"{pattern}\"");
        return element.Value;
    }
    public static T GetElementValue<T>(this XElement root,XName name,Func<string?,T> parser,bool allowNullValue=false,params XName[] path)
    {
        if(!root.TryGetElement(name,out var element,path))
            throw new XmlException($"Missing node \"{string.Join("/",path.Append(name))}\"");
        
        // Any exception from the parser is rethrown as XmlException carrying the path and raw
        // text, with the original as inner exception.
        if(element!.IsEmpty && !allowNullValue)throw new XmlException($"Empty node \"{element.GetPath()}\"");
        
        string? textValue = element.IsEmpty ? null : element.Value;
        try{return parser(textValue);}
        catch(Exception e)
        {
            throw new XmlException($"Invalid value in \"{element.GetPath()}\": \"{element.Value}\"",e);
        }
    }
    public static T GetElementValue<T>(this XElement root,XName name,T defaultIfElementMissing,Func<string?,T> parser,bool allowNullValue = false,params XName[] path)
    {
        // The default is used only when the element or a step of its path is missing. An empty
        // element still throws unless allowNullValue is set.
        if(!root.TryGetElement(name,out var element,path))
            return defaultIfElementMissing;
        
        if(element!.IsEmpty && !allowNullValue)throw new XmlException($"Empty node \"{element.GetPath()}\"");
        
        string? textValue = element.IsEmpty ? null : element.Value;
        try{return parser(textValue);}
        catch(Exception e)
        {
            throw new XmlException($"Invalid value in \"{element.GetPath()}\": \"{element.Value}\"",e);
        }
    }
    public static XElement GetElement(this XElement root,XName name,params XName[] path)
    {
        // Unlike TryGetElement, this reports the last element reached before a step failed.
        foreach(var p in path)
            root=root.Element(p)??throw new XmlException($"Missing node \"{string.Join("/",path.Append(name))}\", stopped at \"{root.GetPath()}\"");
        return root.Element(name)??throw new XmlException($"Missing node \"{string.Join("/",path.Append(name))}\", stopped at \"{root.GetPath()}\"");
    }
    public static IEnumerable<XElement> GetElements(this XElement root,XName name,params XName[] path)
    {
        foreach(var p in path)
            root=root.Element(p)??throw new XmlException($"Missing node \"{string.Join("/",path.Append(name))}\", stopped at \"{root.GetPath()}\"");
        return root.Elements(name);
    }
    public static bool TryGetElement(this XElement? root,XName name,out XElement? element,params XName[] path)
    {
        element=null;
        foreach(var p in path)
        {
            if(root==null)return false;
            root=root.Element(p);
        }
        if(root==null)return false;
        element=root.Element(name);
        return element!=null;
    }
    /// <summary>
    /// Returns true whenever the path exists, even if no child has the name, because elements is
    /// then just an empty sequence.
    /// </summary>
    public static bool TryGetElements(this XElement? root,XName name,out IEnumerable<XElement>? elements,params XName[] path)
    {
        elements=null;
        foreach(var p in path)
        {
            if(root==null)return false;
            root=root.Element(p);
        }
        if(root==null)return false;
        elements=root.Elements(name);
        return true;
    }
    public static string? GetAttributeValue(this XElement element,XName name,Regex? pattern=null)
    {
        // With no pattern, a missing attribute yields null. With a pattern, it throws, so presence
        // is checked only when validating.
        var value=element.Attribute(name)?.Value;
        if(pattern==null)return value;
        if(value==null)throw new XmlException($"Missing attribute \"{name}\" in \"{element.GetPath()}\"");
        if(!pattern.IsMatch(value))
            throw new XmlException($"Invalid attribute \"{name}\" in \"{element.GetPath()}\": \"{value}\", must match \"{pattern}\"");
        return value;
    }
    public static T GetAttributeValue<T>(this XElement element,XName name,Func<string?,T> parser,Regex? pattern=null)
    {
        // The parser may receive null when the attribute is missing and no pattern was given.
        var value=element.GetAttributeValue(name,pattern);
        try{return parser(value);}catch(Exception e){
        throw new XmlException($"Invalid attribute \"{name}\" in \"{element.GetPath()}\": \"{value}\"", e);}
    }
}
/// <summary>
/// A StringWriter whose Encoding property returns the encoding given at construction.
/// </summary>
public class EncodedStringWriter : StringWriter
{
    public override Encoding Encoding { get; }

    public EncodedStringWriter(Encoding encoding)
    {
        Encoding = encoding;
    }
}
