// Stand-in for Kitware's ActiViz .NET (see README): the native half of the bridge. Each extern "C"
// function hands one call of the C# classes on to Debian's real VTK 9.1; nothing is computed here.
// Kitware.VTK.csproj builds it with g++ into libvtkglue.so.
#include <cstring>
#include <vtkActor.h>
#include <vtkAutoInit.h>
#include <vtkCurvatures.h>
#include <vtkDataSetSurfaceFilter.h>
#include <vtkDelaunay2D.h>
#include <vtkExtractSelection.h>
#include <vtkFillHolesFilter.h>
#include <vtkFloatArray.h>
#include <vtkIdTypeArray.h>
#include <vtkInformation.h>
#include <vtkInformationIntegerKey.h>
#include <vtkIterativeClosestPointTransform.h>
#include <vtkLandmarkTransform.h>
#include <vtkLookupTable.h>
#include <vtkMatrix4x4.h>
#include <vtkPointData.h>
#include <vtkPolyData.h>
#include <vtkPolyDataMapper.h>
#include <vtkProperty.h>
#include <vtkRegularPolygonSource.h>
#include <vtkSelection.h>
#include <vtkSelectionNode.h>
#include <vtkSimpleElevationFilter.h>
#include <vtkSphereSource.h>
#include <vtkTransform.h>
#include <vtkTransformPolyDataFilter.h>
#include <vtkTriangleFilter.h>
#include <vtkTrivialProducer.h>
#include <vtkUnsignedCharArray.h>
#include <vtkVertexGlyphFilter.h>
#include <vtkXMLPolyDataWriter.h>

// Registers the OpenGL2 factory; without it vtkPolyDataMapper::New() returns null.
VTK_MODULE_INIT(vtkRenderingOpenGL2);

#define API extern "C"
#define NEW(T) if (!strcmp(name, #T)) return T::New();

// Creates the object of the C# wrapper's class name.
API vtkObjectBase* vtk_New(const char* name)
{
  NEW(vtkPoints) NEW(vtkPolyData) NEW(vtkUnsignedCharArray) NEW(vtkIdTypeArray) NEW(vtkLookupTable)
  NEW(vtkTransform) NEW(vtkIterativeClosestPointTransform) NEW(vtkTransformPolyDataFilter)
  NEW(vtkVertexGlyphFilter) NEW(vtkDelaunay2D) NEW(vtkSphereSource) NEW(vtkRegularPolygonSource)
  NEW(vtkSelectionNode) NEW(vtkSelection) NEW(vtkExtractSelection) NEW(vtkDataSetSurfaceFilter)
  NEW(vtkCurvatures) NEW(vtkTriangleFilter) NEW(vtkFillHolesFilter) NEW(vtkSimpleElevationFilter)
  NEW(vtkXMLPolyDataWriter) NEW(vtkPolyDataMapper) NEW(vtkActor)
  return nullptr;
}
API void vtk_Register(vtkObjectBase* o) { o->Register(nullptr); }
API void vtk_UnRegister(vtkObjectBase* o) { o->UnRegister(nullptr); }
API int vtk_IsA(vtkObjectBase* o, const char* name) { return o->IsA(name); }
API void vtkObject_Modified(vtkObject* o) { o->Modified(); }

API vtkIdType vtkPoints_GetNumberOfPoints(vtkPoints* p) { return p->GetNumberOfPoints(); }
API void vtkPoints_GetPoint(vtkPoints* p, vtkIdType id, double* x) { p->GetPoint(id, x); }
API vtkIdType vtkPoints_InsertNextPoint(vtkPoints* p, double x, double y, double z) { return p->InsertNextPoint(x, y, z); }
API void vtkPoints_InsertPoint(vtkPoints* p, vtkIdType id, double x, double y, double z) { p->InsertPoint(id, x, y, z); }
API void vtkPoints_SetPoint(vtkPoints* p, vtkIdType id, double x, double y, double z) { p->SetPoint(id, x, y, z); }
API void vtkPoints_ShallowCopy(vtkPoints* p, vtkPoints* source) { p->ShallowCopy(source); }
API void vtkPoints_GetBounds(vtkPoints* p, double* bounds) { p->GetBounds(bounds); }

API void vtkDataObject_ShallowCopy(vtkDataObject* d, vtkDataObject* source) { d->ShallowCopy(source); }
// VTK 9 has no GetProducerPort(): a new trivial producer (owned by the caller) serves the object.
API vtkAlgorithm* vtkDataObject_NewTrivialProducer(vtkDataObject* d)
{
  vtkTrivialProducer* producer = vtkTrivialProducer::New();
  producer->SetOutput(d);
  return producer;
}
API vtkIdType vtkDataSet_GetNumberOfPoints(vtkDataSet* d) { return d->GetNumberOfPoints(); }
API vtkIdType vtkDataSet_GetNumberOfCells(vtkDataSet* d) { return d->GetNumberOfCells(); }
API void vtkDataSet_GetPoint(vtkDataSet* d, vtkIdType id, double* x) { d->GetPoint(id, x); }
API vtkPointData* vtkDataSet_GetPointData(vtkDataSet* d) { return d->GetPointData(); }
API void vtkDataSet_GetBounds(vtkDataSet* d, double* bounds) { d->GetBounds(bounds); }
API void vtkDataSet_GetScalarRange(vtkDataSet* d, double* range) { d->GetScalarRange(range); }
API void vtkPolyData_SetPoints(vtkPolyData* d, vtkPoints* p) { d->SetPoints(p); }
API vtkPoints* vtkPolyData_GetPoints(vtkPolyData* d) { return d->GetPoints(); }
API vtkIdType vtkPolyData_GetNumberOfVerts(vtkPolyData* d) { return d->GetNumberOfVerts(); }
API vtkIdType vtkPolyData_GetNumberOfPolys(vtkPolyData* d) { return d->GetNumberOfPolys(); }

API int vtkPointData_SetScalars(vtkPointData* d, vtkDataArray* a) { return d->SetScalars(a); }
API vtkDataArray* vtkPointData_GetScalars(vtkPointData* d) { return d->GetScalars(); }
API int vtkPointData_AddArray(vtkPointData* d, vtkDataArray* a) { return d->AddArray(a); }
API vtkDataArray* vtkPointData_GetArray(vtkPointData* d, const char* name) { return d->GetArray(name); }
API void vtkDataArray_SetNumberOfComponents(vtkDataArray* a, int n) { a->SetNumberOfComponents(n); }
API void vtkDataArray_SetName(vtkDataArray* a, const char* name) { a->SetName(name); }
API const char* vtkDataArray_GetName(vtkDataArray* a) { return a->GetName(); }
API vtkIdType vtkDataArray_GetNumberOfTuples(vtkDataArray* a) { return a->GetNumberOfTuples(); }
API void vtkDataArray_InsertNextTuple3(vtkDataArray* a, double x, double y, double z) { a->InsertNextTuple3(x, y, z); }
API void vtkDataArray_GetTuple(vtkDataArray* a, vtkIdType i, double* tuple) { a->GetTuple(i, tuple); }
API float vtkFloatArray_GetValue(vtkFloatArray* a, vtkIdType i) { return a->GetValue(i); }
API vtkIdType vtkIdTypeArray_InsertNextValue(vtkIdTypeArray* a, vtkIdType v) { return a->InsertNextValue(v); }

API void vtkLookupTable_SetTableRange(vtkLookupTable* t, double min, double max) { t->SetTableRange(min, max); }
API void vtkLookupTable_Build(vtkLookupTable* t) { t->Build(); }
API void vtkLookupTable_GetColor(vtkLookupTable* t, double v, double* rgb) { t->GetColor(v, rgb); }

API void vtkSelectionNode_SetFieldType(vtkSelectionNode* n, int type) { n->SetFieldType(type); }
API void vtkSelectionNode_SetContentType(vtkSelectionNode* n, int type) { n->SetContentType(type); }
API void vtkSelectionNode_SetSelectionList(vtkSelectionNode* n, vtkAbstractArray* a) { n->SetSelectionList(a); }
API vtkInformation* vtkSelectionNode_GetProperties(vtkSelectionNode* n) { return n->GetProperties(); }
API vtkInformationIntegerKey* vtkSelectionNode_INVERSE() { return vtkSelectionNode::INVERSE(); }
API void vtkInformation_Set(vtkInformation* i, vtkInformationIntegerKey* key, int v) { i->Set(key, v); }
API void vtkSelection_AddNode(vtkSelection* s, vtkSelectionNode* n) { s->AddNode(n); }

API void vtkAbstractTransform_Update(vtkAbstractTransform* t) { t->Update(); }
API void vtkTransform_Translate(vtkTransform* t, double x, double y, double z) { t->Translate(x, y, z); }
API void vtkLandmarkTransform_SetModeToRigidBody(vtkLandmarkTransform* t) { t->SetModeToRigidBody(); }
API void vtkIterativeClosestPointTransform_SetSource(vtkIterativeClosestPointTransform* t, vtkDataSet* d) { t->SetSource(d); }
API void vtkIterativeClosestPointTransform_SetTarget(vtkIterativeClosestPointTransform* t, vtkDataSet* d) { t->SetTarget(d); }
API vtkLandmarkTransform* vtkIterativeClosestPointTransform_GetLandmarkTransform(vtkIterativeClosestPointTransform* t) { return t->GetLandmarkTransform(); }
API void vtkIterativeClosestPointTransform_SetMaximumNumberOfIterations(vtkIterativeClosestPointTransform* t, int n) { t->SetMaximumNumberOfIterations(n); }
API vtkMatrix4x4* vtkIterativeClosestPointTransform_GetMatrix(vtkIterativeClosestPointTransform* t) { return t->GetMatrix(); }
API double vtkMatrix4x4_GetElement(vtkMatrix4x4* m, int i, int j) { return m->GetElement(i, j); }

API void vtkAlgorithm_SetInputConnection(vtkAlgorithm* a, int port, vtkAlgorithmOutput* input) { a->SetInputConnection(port, input); }
API void vtkAlgorithm_SetInputDataObject(vtkAlgorithm* a, int port, vtkDataObject* d) { a->SetInputDataObject(port, d); }
API void vtkAlgorithm_Update(vtkAlgorithm* a) { a->Update(); }
API vtkAlgorithmOutput* vtkAlgorithm_GetOutputPort(vtkAlgorithm* a) { return a->GetOutputPort(); }
API vtkDataObject* vtkAlgorithm_GetOutputDataObject(vtkAlgorithm* a) { return a->GetOutputDataObject(0); }
API void vtkTransformPolyDataFilter_SetTransform(vtkTransformPolyDataFilter* f, vtkAbstractTransform* t) { f->SetTransform(t); }
API void vtkCurvatures_SetCurvatureTypeToMinimum(vtkCurvatures* f) { f->SetCurvatureTypeToMinimum(); }
API void vtkSimpleElevationFilter_SetVector(vtkSimpleElevationFilter* f, double x, double y, double z) { f->SetVector(x, y, z); }
API void vtkXMLPolyDataWriter_SetFileName(vtkXMLPolyDataWriter* w, const char* name) { w->SetFileName(name); }
API int vtkXMLPolyDataWriter_Write(vtkXMLPolyDataWriter* w) { return w->Write(); }

API void vtkPolyDataMapper_SetScalarRange(vtkPolyDataMapper* m, double min, double max) { m->SetScalarRange(min, max); }
API void vtkPolyDataMapper_GetScalarRange(vtkPolyDataMapper* m, double* range) { m->GetScalarRange(range); }
API vtkPolyData* vtkPolyDataMapper_GetInput(vtkPolyDataMapper* m) { return m->GetInput(); }
API void vtkActor_SetMapper(vtkActor* a, vtkMapper* m) { a->SetMapper(m); }
API vtkMapper* vtkActor_GetMapper(vtkActor* a) { return a->GetMapper(); }
API vtkProperty* vtkActor_GetProperty(vtkActor* a) { return a->GetProperty(); }
API void vtkProperty_SetColor(vtkProperty* p, double r, double g, double b) { p->SetColor(r, g, b); }
API void vtkProperty_GetColor(vtkProperty* p, double* rgb) { p->GetColor(rgb); }
API void vtkProperty_SetPointSize(vtkProperty* p, float size) { p->SetPointSize(size); }
API void vtkProperty_SetRepresentationToWireframe(vtkProperty* p) { p->SetRepresentationToWireframe(); }
API int vtkProperty_GetRepresentation(vtkProperty* p) { return p->GetRepresentation(); }
