// Stand-in for Kitware's ActiViz .NET (see README): the data classes that VTKLib calls, each member
// handed on to Debian's VTK 9.1 through libvtkglue.so (vtkglue.cpp). Only the called members.
using System;
using System.Runtime.InteropServices;
using Kitware.mummy.Runtime;

namespace Kitware.VTK
{
    public class vtkObject : NativeObject
    {
        [DllImport(Glue)] static extern void vtkObject_Modified(IntPtr o);
        public void Modified() => vtkObject_Modified(Handle);
    }

    public class vtkPoints : vtkObject
    {
        [DllImport(Glue)] static extern long vtkPoints_GetNumberOfPoints(IntPtr p);
        [DllImport(Glue)] static extern void vtkPoints_GetPoint(IntPtr p, long id, double[] x);
        [DllImport(Glue)] static extern long vtkPoints_InsertNextPoint(IntPtr p, double x, double y, double z);
        [DllImport(Glue)] static extern void vtkPoints_InsertPoint(IntPtr p, long id, double x, double y, double z);
        [DllImport(Glue)] static extern void vtkPoints_SetPoint(IntPtr p, long id, double x, double y, double z);
        [DllImport(Glue)] static extern void vtkPoints_ShallowCopy(IntPtr p, IntPtr source);
        [DllImport(Glue)] static extern void vtkPoints_GetBounds(IntPtr p, double[] bounds);

        public static vtkPoints New() => new vtkPoints();
        public long GetNumberOfPoints() => vtkPoints_GetNumberOfPoints(Handle);
        public double[] GetPoint(long id) { var x = new double[3]; vtkPoints_GetPoint(Handle, id, x); return x; }
        public long InsertNextPoint(double x, double y, double z) => vtkPoints_InsertNextPoint(Handle, x, y, z);
        public void InsertPoint(long id, double x, double y, double z) => vtkPoints_InsertPoint(Handle, id, x, y, z);
        public void SetPoint(long id, double x, double y, double z) => vtkPoints_SetPoint(Handle, id, x, y, z);
        public void ShallowCopy(vtkPoints source) => vtkPoints_ShallowCopy(Handle, H(source));
        public double[] GetBounds() { var b = new double[6]; vtkPoints_GetBounds(Handle, b); return b; }
    }

    public class vtkDataObject : vtkObject
    {
        [DllImport(Glue)] static extern void vtkDataObject_ShallowCopy(IntPtr d, IntPtr source);
        [DllImport(Glue)] static extern IntPtr vtkDataObject_NewTrivialProducer(IntPtr d);

        // The filter whose GetOutput() gave this wrapper out, if any.
        internal vtkAlgorithm Producer;

        public void ShallowCopy(vtkDataObject source) => vtkDataObject_ShallowCopy(Handle, H(source));

        /// <summary>The output port of the filter that produced this object, else of a new trivial producer.</summary>
        public vtkAlgorithmOutput GetProducerPort() =>
            (Producer ?? Wrap<vtkAlgorithm>(vtkDataObject_NewTrivialProducer(Handle), true)).GetOutputPort();
    }

    public class vtkDataSet : vtkDataObject
    {
        [DllImport(Glue)] static extern long vtkDataSet_GetNumberOfPoints(IntPtr d);
        [DllImport(Glue)] static extern long vtkDataSet_GetNumberOfCells(IntPtr d);
        [DllImport(Glue)] static extern void vtkDataSet_GetPoint(IntPtr d, long id, double[] x);
        [DllImport(Glue)] static extern IntPtr vtkDataSet_GetPointData(IntPtr d);
        [DllImport(Glue)] static extern void vtkDataSet_GetBounds(IntPtr d, double[] bounds);
        [DllImport(Glue)] static extern void vtkDataSet_GetScalarRange(IntPtr d, double[] range);

        public long GetNumberOfPoints() => vtkDataSet_GetNumberOfPoints(Handle);
        public long GetNumberOfCells() => vtkDataSet_GetNumberOfCells(Handle);
        public double[] GetPoint(long id) { var x = new double[3]; vtkDataSet_GetPoint(Handle, id, x); return x; }
        public vtkPointData GetPointData() => Wrap<vtkPointData>(vtkDataSet_GetPointData(Handle));
        public double[] GetBounds() { var b = new double[6]; vtkDataSet_GetBounds(Handle, b); return b; }
        public double[] GetScalarRange() { var r = new double[2]; vtkDataSet_GetScalarRange(Handle, r); return r; }
    }

    public class vtkPolyData : vtkDataSet
    {
        [DllImport(Glue)] static extern void vtkPolyData_SetPoints(IntPtr d, IntPtr p);
        [DllImport(Glue)] static extern IntPtr vtkPolyData_GetPoints(IntPtr d);
        [DllImport(Glue)] static extern long vtkPolyData_GetNumberOfVerts(IntPtr d);
        [DllImport(Glue)] static extern long vtkPolyData_GetNumberOfPolys(IntPtr d);

        public static vtkPolyData New() => new vtkPolyData();
        public static vtkPolyData SafeDownCast(vtkObject o) => DownCast<vtkPolyData>(o);
        public void SetPoints(vtkPoints points) => vtkPolyData_SetPoints(Handle, H(points));
        public vtkPoints GetPoints() => Wrap<vtkPoints>(vtkPolyData_GetPoints(Handle));
        public long GetNumberOfVerts() => vtkPolyData_GetNumberOfVerts(Handle);
        public long GetNumberOfPolys() => vtkPolyData_GetNumberOfPolys(Handle);
    }

    /// <summary>
    /// This stub derives vtkPointData straight from vtkObject, while VTK's derives from
    /// vtkDataSetAttributes and vtkFieldData.
    /// </summary>
    public class vtkPointData : vtkObject
    {
        [DllImport(Glue)] static extern int vtkPointData_SetScalars(IntPtr d, IntPtr a);
        [DllImport(Glue)] static extern IntPtr vtkPointData_GetScalars(IntPtr d);
        [DllImport(Glue)] static extern int vtkPointData_AddArray(IntPtr d, IntPtr a);
        [DllImport(Glue)] static extern IntPtr vtkPointData_GetArray(IntPtr d, string name);

        public int SetScalars(vtkDataArray scalars) => vtkPointData_SetScalars(Handle, H(scalars));
        public vtkDataArray GetScalars() => Wrap<vtkDataArray>(vtkPointData_GetScalars(Handle));
        public int AddArray(vtkDataArray array) => vtkPointData_AddArray(Handle, H(array));
        public vtkDataArray GetArray(string name) => Wrap<vtkDataArray>(vtkPointData_GetArray(Handle, name));
    }

    public class vtkDataArray : vtkObject
    {
        [DllImport(Glue)] static extern void vtkDataArray_SetNumberOfComponents(IntPtr a, int n);
        [DllImport(Glue)] static extern void vtkDataArray_SetName(IntPtr a, string name);
        [DllImport(Glue)] static extern IntPtr vtkDataArray_GetName(IntPtr a);
        [DllImport(Glue)] static extern long vtkDataArray_GetNumberOfTuples(IntPtr a);
        [DllImport(Glue)] static extern void vtkDataArray_InsertNextTuple3(IntPtr a, double x, double y, double z);
        [DllImport(Glue)] static extern void vtkDataArray_GetTuple(IntPtr a, long i, double[] tuple);

        public void SetNumberOfComponents(int n) => vtkDataArray_SetNumberOfComponents(Handle, n);
        public void SetName(string name) => vtkDataArray_SetName(Handle, name);
        public string GetName() => Marshal.PtrToStringAnsi(vtkDataArray_GetName(Handle));
        public long GetNumberOfTuples() => vtkDataArray_GetNumberOfTuples(Handle);
        public void InsertNextTuple3(double x, double y, double z) => vtkDataArray_InsertNextTuple3(Handle, x, y, z);
        public double[] GetTuple3(long i) { var t = new double[3]; vtkDataArray_GetTuple(Handle, i, t); return t; }
    }

    public class vtkUnsignedCharArray : vtkDataArray
    {
        public static vtkUnsignedCharArray New() => new vtkUnsignedCharArray();
    }

    public class vtkFloatArray : vtkDataArray
    {
        [DllImport(Glue)] static extern float vtkFloatArray_GetValue(IntPtr a, long i);
        public static vtkFloatArray SafeDownCast(vtkObject o) => DownCast<vtkFloatArray>(o);
        public float GetValue(long i) => vtkFloatArray_GetValue(Handle, i);
    }

    public class vtkIdTypeArray : vtkDataArray
    {
        [DllImport(Glue)] static extern long vtkIdTypeArray_InsertNextValue(IntPtr a, long v);
        public static vtkIdTypeArray New() => new vtkIdTypeArray();
        public long InsertNextValue(long v) => vtkIdTypeArray_InsertNextValue(Handle, v);
    }

    /// <summary>
    /// This stub derives vtkLookupTable from vtkObject, while VTK's derives from
    /// vtkScalarsToColors.
    /// </summary>
    public class vtkLookupTable : vtkObject
    {
        [DllImport(Glue)] static extern void vtkLookupTable_SetTableRange(IntPtr t, double min, double max);
        [DllImport(Glue)] static extern void vtkLookupTable_Build(IntPtr t);
        [DllImport(Glue)] static extern void vtkLookupTable_GetColor(IntPtr t, double v, double[] rgb);

        public static vtkLookupTable New() => new vtkLookupTable();
        public void SetTableRange(double min, double max) => vtkLookupTable_SetTableRange(Handle, min, max);
        public void Build() => vtkLookupTable_Build(Handle);
        public double[] GetColor(double v) { var rgb = new double[3]; vtkLookupTable_GetColor(Handle, v, rgb); return rgb; }
    }

    public class vtkSelectionNode : vtkObject
    {
        [DllImport(Glue)] static extern void vtkSelectionNode_SetFieldType(IntPtr n, int type);
        [DllImport(Glue)] static extern void vtkSelectionNode_SetContentType(IntPtr n, int type);
        [DllImport(Glue)] static extern void vtkSelectionNode_SetSelectionList(IntPtr n, IntPtr a);
        [DllImport(Glue)] static extern IntPtr vtkSelectionNode_GetProperties(IntPtr n);
        [DllImport(Glue)] static extern IntPtr vtkSelectionNode_INVERSE();

        // VTK 9.1's numbers.
        public enum FIELD_TYPES { CELL = 0 }
        /// <summary>
        /// Each enum here names a single kind, while VTK's field-type and selection-content enums
        /// name many more.
        /// </summary>
        public enum SELECTIONCONTENT { INDICES = 4 }

        public static vtkSelectionNode New() => new vtkSelectionNode();
        public static vtkInformationIntegerKey INVERSE() => Wrap<vtkInformationIntegerKey>(vtkSelectionNode_INVERSE());
        public void SetFieldType(int type) => vtkSelectionNode_SetFieldType(Handle, type);
        public void SetContentType(int type) => vtkSelectionNode_SetContentType(Handle, type);
        public void SetSelectionList(vtkDataArray list) => vtkSelectionNode_SetSelectionList(Handle, H(list));
        public vtkInformation GetProperties() => Wrap<vtkInformation>(vtkSelectionNode_GetProperties(Handle));
    }

    public class vtkInformationIntegerKey : NativeObject { }

    public class vtkInformation : vtkObject
    {
        [DllImport(Glue)] static extern void vtkInformation_Set(IntPtr i, IntPtr key, int v);
        public void Set(vtkInformationIntegerKey key, int value) => vtkInformation_Set(Handle, H(key), value);
    }

    public class vtkSelection : vtkDataObject
    {
        [DllImport(Glue)] static extern void vtkSelection_AddNode(IntPtr s, IntPtr n);
        public static vtkSelection New() => new vtkSelection();
        public void AddNode(vtkSelectionNode node) => vtkSelection_AddNode(Handle, H(node));
    }

    public class vtkMatrix4x4 : vtkObject
    {
        [DllImport(Glue)] static extern double vtkMatrix4x4_GetElement(IntPtr m, int i, int j);
        public double GetElement(int i, int j) => vtkMatrix4x4_GetElement(Handle, i, j);
    }
}
