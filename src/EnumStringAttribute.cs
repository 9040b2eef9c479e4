/*
 * Property attribute that stores an enum type, exposed read-only through EnumType.
 */
using UnityEngine;

public class EnumStringAttribute : PropertyAttribute
{
	  protected System.Type m_EnumType;   
	  public EnumStringAttribute(System.Type enumType) { m_EnumType = enumType; }   
	 public System.Type EnumType 
	{   
	    get { return m_EnumType; }   
	 }   
}
