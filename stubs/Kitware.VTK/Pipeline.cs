// Stand-in for Kitware's ActiViz .NET (see README): the filters, transforms, mapper and actor that
// VTKLib calls, each member handed on to Debian's VTK 9.1 through libvtkglue.so (vtkglue.cpp).
// They are VTK's real classes; nothing is rendered. Only the called members.
using System;
using System.Runtime.InteropServices;
using Kitware.mummy.Runtime;

namespace Kitware.VTK
{
    public class vtkAlgorithmOutput : vtkObject
    {
        // A port lives as long as its algorithm.
        internal vtkAlgorithm Producer;
    }

    public class vtkAlgorithm : vtkObject
    {
        [DllImport(Glue)] static extern void vtkAlgorithm_SetInputConnection(IntPtr a, int port, IntPtr input);
        [DllImport(Glue)] static extern void vtkAlgorithm_SetInputDataObject(IntPtr a, int port, IntPtr d);
        [DllImport(Glue)] static extern void vtkAlgorithm_Update(IntPtr a);
        [DllImport(Glue)] static extern IntPtr vtkAlgorithm_GetOutputPort(IntPtr a);
        [DllImport(Glue)] static extern IntPtr vtkAlgorithm_GetOutputDataObject(IntPtr a);

        public void SetInputConnection(vtkAlgorithmOutput input) => SetInputConnection(0, input);
        public void SetInputConnection(int port, vtkAlgorithmOutput input) => vtkAlgorithm_SetInputConnection(Handle, port, H(input));
        // VTK 5's SetInput is VTK 9's SetInputData.
        public void SetInput(vtkDataObject input) => SetInput(0, input);
        public void SetInput(int port, vtkDataObject input) => vtkAlgorithm_SetInputDataObject(Handle, port, H(input));
        public void Update() => vtkAlgorithm_Update(Handle);

        public vtkAlgorithmOutput GetOutputPort()
        {
            vtkAlgorithmOutput port = Wrap<vtkAlgorithmOutput>(vtkAlgorithm_GetOutputPort(Handle));
            port.Producer = this;
            return port;
        }

        protected T Output<T>() where T : vtkDataObject
        {
            T output = Wrap<T>(vtkAlgorithm_GetOutputDataObject(Handle));
            if (output != null) output.Producer = this;
            return output;
        }
    }

    public class vtkPolyDataAlgorithm : vtkAlgorithm
    {
        public vtkPolyData GetOutput() => Output<vtkPolyData>();
    }

    public class vtkVertexGlyphFilter : vtkPolyDataAlgorithm { public static vtkVertexGlyphFilter New() => new vtkVertexGlyphFilter(); }
    public class vtkDelaunay2D : vtkPolyDataAlgorithm { public static vtkDelaunay2D New() => new vtkDelaunay2D(); }
    public class vtkSphereSource : vtkPolyDataAlgorithm { public static vtkSphereSource New() => new vtkSphereSource(); }
    public class vtkRegularPolygonSource : vtkPolyDataAlgorithm { public static vtkRegularPolygonSource New() => new vtkRegularPolygonSource(); }
    public class vtkDataSetSurfaceFilter : vtkPolyDataAlgorithm { public static vtkDataSetSurfaceFilter New() => new vtkDataSetSurfaceFilter(); }
    public class vtkTriangleFilter : vtkPolyDataAlgorithm { public static vtkTriangleFilter New() => new vtkTriangleFilter(); }
    public class vtkFillHolesFilter : vtkPolyDataAlgorithm { public static vtkFillHolesFilter New() => new vtkFillHolesFilter(); }
    public class vtkExtractSelection : vtkAlgorithm { public static vtkExtractSelection New() => new vtkExtractSelection(); }

    public class vtkCurvatures : vtkPolyDataAlgorithm
    {
        [DllImport(Glue)] static extern void vtkCurvatures_SetCurvatureTypeToMinimum(IntPtr f);
        public static vtkCurvatures New() => new vtkCurvatures();
        public void SetCurvatureTypeToMinimum() => vtkCurvatures_SetCurvatureTypeToMinimum(Handle);
    }

    /// <summary>
    /// This stub derives from vtkAlgorithm, while VTK's vtkSimpleElevationFilter derives from
    /// vtkDataSetAlgorithm.
    /// </summary>
    public class vtkSimpleElevationFilter : vtkAlgorithm
    {
        [DllImport(Glue)] static extern void vtkSimpleElevationFilter_SetVector(IntPtr f, double x, double y, double z);
        public static vtkSimpleElevationFilter New() => new vtkSimpleElevationFilter();
        public void SetVector(double x, double y, double z) => vtkSimpleElevationFilter_SetVector(Handle, x, y, z);
        public vtkDataSet GetOutput() => Output<vtkDataSet>();
    }

    public class vtkTransformPolyDataFilter : vtkPolyDataAlgorithm
    {
        [DllImport(Glue)] static extern void vtkTransformPolyDataFilter_SetTransform(IntPtr f, IntPtr t);
        public static vtkTransformPolyDataFilter New() => new vtkTransformPolyDataFilter();
        public void SetTransform(vtkAbstractTransform transform) => vtkTransformPolyDataFilter_SetTransform(Handle, H(transform));
    }

    public class vtkXMLPolyDataWriter : vtkAlgorithm
    {
        [DllImport(Glue)] static extern void vtkXMLPolyDataWriter_SetFileName(IntPtr w, string name);
        [DllImport(Glue)] static extern int vtkXMLPolyDataWriter_Write(IntPtr w);
        public static vtkXMLPolyDataWriter New() => new vtkXMLPolyDataWriter();
        public void SetFileName(string name) => vtkXMLPolyDataWriter_SetFileName(Handle, name);
        public int Write() => vtkXMLPolyDataWriter_Write(Handle);
    }

    public class vtkAbstractTransform : vtkObject
    {
        [DllImport(Glue)] static extern void vtkAbstractTransform_Update(IntPtr t);
        public void Update() => vtkAbstractTransform_Update(Handle);
    }

    /// <summary>
    /// This stub derives vtkTransform straight from vtkAbstractTransform, while VTK's derives
    /// through vtkLinearTransform and vtkHomogeneousTransform.
    /// </summary>
    public class vtkTransform : vtkAbstractTransform
    {
        [DllImport(Glue)] static extern void vtkTransform_Translate(IntPtr t, double x, double y, double z);
        public static vtkTransform New() => new vtkTransform();
        public void Translate(double x, double y, double z) => vtkTransform_Translate(Handle, x, y, z);
    }

    /// <summary>
    /// This stub derives vtkLandmarkTransform straight from vtkAbstractTransform, while VTK's
    /// derives through vtkLinearTransform.
    /// </summary>
    public class vtkLandmarkTransform : vtkAbstractTransform
    {
        [DllImport(Glue)] static extern void vtkLandmarkTransform_SetModeToRigidBody(IntPtr t);
        public void SetModeToRigidBody() => vtkLandmarkTransform_SetModeToRigidBody(Handle);
    }

    /// <summary>
    /// This stub derives from vtkAbstractTransform, while VTK's vtkIterativeClosestPointTransform
    /// derives through vtkLinearTransform.
    /// </summary>
    public class vtkIterativeClosestPointTransform : vtkAbstractTransform
    {
        [DllImport(Glue)] static extern void vtkIterativeClosestPointTransform_SetSource(IntPtr t, IntPtr d);
        [DllImport(Glue)] static extern void vtkIterativeClosestPointTransform_SetTarget(IntPtr t, IntPtr d);
        [DllImport(Glue)] static extern IntPtr vtkIterativeClosestPointTransform_GetLandmarkTransform(IntPtr t);
        [DllImport(Glue)] static extern void vtkIterativeClosestPointTransform_SetMaximumNumberOfIterations(IntPtr t, int n);
        [DllImport(Glue)] static extern IntPtr vtkIterativeClosestPointTransform_GetMatrix(IntPtr t);

        public void SetSource(vtkDataSet source) => vtkIterativeClosestPointTransform_SetSource(Handle, H(source));
        public void SetTarget(vtkDataSet target) => vtkIterativeClosestPointTransform_SetTarget(Handle, H(target));
        public vtkLandmarkTransform GetLandmarkTransform() => Wrap<vtkLandmarkTransform>(vtkIterativeClosestPointTransform_GetLandmarkTransform(Handle));
        public void SetMaximumNumberOfIterations(int n) => vtkIterativeClosestPointTransform_SetMaximumNumberOfIterations(Handle, n);
        public vtkMatrix4x4 GetMatrix() => Wrap<vtkMatrix4x4>(vtkIterativeClosestPointTransform_GetMatrix(Handle));
    }

    /// <summary>
    /// This stub derives from vtkAlgorithm, while VTK's vtkPolyDataMapper derives through vtkMapper
    /// and the abstract mapper classes.
    /// </summary>
    public class vtkPolyDataMapper : vtkAlgorithm
    {
        [DllImport(Glue)] static extern void vtkPolyDataMapper_SetScalarRange(IntPtr m, double min, double max);
        [DllImport(Glue)] static extern void vtkPolyDataMapper_GetScalarRange(IntPtr m, double[] range);
        [DllImport(Glue)] static extern IntPtr vtkPolyDataMapper_GetInput(IntPtr m);

        public static vtkPolyDataMapper New() => new vtkPolyDataMapper();
        public void SetScalarRange(double min, double max) => vtkPolyDataMapper_SetScalarRange(Handle, min, max);
        public double[] GetScalarRange() { var r = new double[2]; vtkPolyDataMapper_GetScalarRange(Handle, r); return r; }
        public vtkPolyData GetInput() => Wrap<vtkPolyData>(vtkPolyDataMapper_GetInput(Handle));
    }

    /// <summary>
    /// This stub derives vtkActor from vtkObject, while VTK's derives through vtkProp3D and
    /// vtkProp.
    /// </summary>
    public class vtkActor : vtkObject
    {
        [DllImport(Glue)] static extern void vtkActor_SetMapper(IntPtr a, IntPtr m);
        [DllImport(Glue)] static extern IntPtr vtkActor_GetMapper(IntPtr a);
        [DllImport(Glue)] static extern IntPtr vtkActor_GetProperty(IntPtr a);

        public static vtkActor New() => new vtkActor();
        public void SetMapper(vtkPolyDataMapper mapper) => vtkActor_SetMapper(Handle, H(mapper));
        public vtkPolyDataMapper GetMapper() => Wrap<vtkPolyDataMapper>(vtkActor_GetMapper(Handle));
        public vtkProperty GetProperty() => Wrap<vtkProperty>(vtkActor_GetProperty(Handle));
    }

    public class vtkProperty : vtkObject
    {
        [DllImport(Glue)] static extern void vtkProperty_SetColor(IntPtr p, double r, double g, double b);
        [DllImport(Glue)] static extern void vtkProperty_GetColor(IntPtr p, double[] rgb);
        [DllImport(Glue)] static extern void vtkProperty_SetPointSize(IntPtr p, float size);
        [DllImport(Glue)] static extern void vtkProperty_SetRepresentationToWireframe(IntPtr p);
        [DllImport(Glue)] static extern int vtkProperty_GetRepresentation(IntPtr p);

        public void SetColor(double r, double g, double b) => vtkProperty_SetColor(Handle, r, g, b);
        public double[] GetColor() { var rgb = new double[3]; vtkProperty_GetColor(Handle, rgb); return rgb; }
        public void SetPointSize(float size) => vtkProperty_SetPointSize(Handle, size);
        public void SetRepresentationToWireframe() => vtkProperty_SetRepresentationToWireframe(Handle);
        public int GetRepresentation() => vtkProperty_GetRepresentation(Handle);
    }
}
